// Stand-in for iTween: Hash, MoveTo
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time = 1f, elapsed;
    bool isLocal;
    string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween;
        while ((tween = target.GetComponent<iTween>()) != null)
            Destroy(tween);
        tween = target.AddComponent<iTween>();
        tween.to = (Vector3)args["position"];
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.onComplete = args["oncomplete"] as string;
    }

    void Start()
    {
        from = isLocal ? transform.localPosition : transform.position;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // Motion is linear in this stub, and keys other than position, time, islocal and
        // oncomplete are ignored, whereas iTween itself eases, using easeOutExpo by default.
        Vector3 p = Vector3.Lerp(from, to, time > 0 ? elapsed / time : 1f);
        if (isLocal)
            transform.localPosition = p;
        else
            transform.position = p;
        if (elapsed < time - 0.001f)
            return;
        Destroy(this);
        if (onComplete != null)
            gameObject.SendMessage(onComplete);
    }
}
