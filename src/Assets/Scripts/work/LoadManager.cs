/*
 * Resource loader with one shared persistent instance. Bundles are cached per URL and reported
 * complete on the next frame, and JSON text is fetched over HTTP on a worker thread. Every
 * completion or error callback goes through finish into a locked queue that Update drains.
 * Callbacks therefore run during a frame update, not on the calling or worker thread.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace AssemblyCSharp
{
    public class LoadParam
    {
        public string url;
        public string text;
        public AssetBundle assetbundle;
        public object customParam;
    }

    public class LoadRequest
    {
        public string url;
        public string error;
    }

    public class LoadManager : MonoBehaviour
    {
        private static LoadManager instance;
        /// <summary>
        /// One HttpClient is shared by all requests.
        /// </summary>
        private static HttpClient http = new HttpClient();
        private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        private List<System.Action> calls = new List<System.Action>();

        public static LoadManager getInstance()
        {
            if (instance == null)
            {
                GameObject go = new GameObject("LoadManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<LoadManager>();
            }
            return instance;
        }

        public void LoadSceneUnity3d(string url, System.Action<LoadParam> onComplete, object customParam = null, System.Action<LoadRequest> onError = null, object progress = null, int priority = 0)
        {
            AssetBundle bundle;
            if (!bundles.TryGetValue(url, out bundle))
                bundles[url] = bundle = new AssetBundle(url);
            LoadParam param = new LoadParam { url = url, assetbundle = bundle, customParam = customParam };
            if (onComplete != null)
                finish(delegate { onComplete(param); });
        }

        public void removeResource(string url)
        {
            bundles.Remove(url);
        }

        public void LoadJson(string url, System.Action<LoadParam> onComplete, object customParam = null, System.Action<LoadRequest> onError = null)
        {
            // onError is optional; without it, a failed request produces no callback at all.
            Task.Run(delegate
            {
                try
                {
                    string text = http.GetStringAsync(url).GetAwaiter().GetResult();
                    // The callback is queued instead of called, because this code runs on a
                    // thread-pool thread.
                    finish(delegate { onComplete(new LoadParam { url = url, text = text, customParam = customParam }); });
                }
                catch (Exception e)
                {
                    if (onError != null)
                        finish(delegate { onError(new LoadRequest { url = url, error = e.Message }); });
                }
            });
        }

        private void finish(System.Action call)
        {
            // The lock is needed because worker threads add to the list while Update drains it.
            lock (calls)
                calls.Add(call);
        }

        void Update()
        {
            List<System.Action> ready;
            lock (calls)
            {
                // Copying and clearing inside the lock, then running the copy outside it, lets a
                // callback queue more work without touching the list being looped over; that work
                // runs next frame.
                ready = new List<System.Action>(calls);
                calls.Clear();
            }
            foreach (System.Action call in ready)
                call();
        }
    }
}
