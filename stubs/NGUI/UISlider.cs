// NGUI replacement: UISlider, EventDelegate
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UIWidget backgroundWidget;
    public Transform thumb;
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v)
                return;
            mValue = v;
            if (enabled && gameObject.activeInHierarchy)
                Start();
        }
    }

    void Start()
    {
        if (thumb != null && backgroundWidget != null)
            thumb.localPosition = backgroundWidget.transform.localPosition + new Vector3((mValue - 0.5f) * backgroundWidget.width, 0);
        EventDelegate.Execute(onChange);
    }
}

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }
    public void Execute() { mCallback(); }

    public static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count; i++)
            list[i].Execute();
    }
}
