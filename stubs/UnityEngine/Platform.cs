// Stand-in for the Unity engine: Application, Resources, AssetBundle, Android bridge
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// The name is only recorded here, and no objects are unloaded or loaded, unlike Unity,
        /// which replaces the scene.
        /// </summary>
        public static void LoadLevel(string name) { loadedLevelName = name; }

        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-persistent")).FullName; }
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(dir))
                return null;
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files);
            foreach (string f in files)
                if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                {
                    TextAsset t = new TextAsset();
                    t.name = Path.GetFileName(path);
                    t.text = File.ReadAllText(f);
                    // Only text files are loaded: for any T other than TextAsset the cast gives
                    // null, whereas Unity loads assets of any type.
                    return t as T;
                }
            return null;
        }
    }

    public class AssetBundle : Object
    {
        public string url;

        public AssetBundle(string url) { this.url = url; name = url; }
        public Object Load(string name) { return Load(name, typeof(GameObject)); }

        /// <summary>
        /// The type argument is ignored, and the result is an empty hierarchy built from a text
        /// listing of slash-separated paths rather than an asset from the bundle.
        /// </summary>
        public Object Load(string name, Type type)
        {
            GameObject go = new GameObject(name);
            TextAsset paths = Resources.Load<TextAsset>(Path.ChangeExtension(url, null));
            if (paths != null)
                foreach (string line in paths.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Transform t = go.transform;
                    foreach (string part in line.Split('/'))
                    {
                        Transform child = t.Find(part);
                        if ((object)child == null)
                        {
                            child = new GameObject(part).transform;
                            child.parent = t;
                        }
                        t = child;
                    }
                }
            return go;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public static List<string> calls = new List<string>();
        public string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
        public void Dispose() { }

        public void Call(string methodName, params object[] args)
        {
            string text = args.Length == 0 ? methodName : methodName + " " + string.Join(" ", args);
            Console.WriteLine("android: " + text);
            calls.Add(text);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
