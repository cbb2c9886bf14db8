// NGUI replacement: UIPanel
using UnityEngine;

/// <summary>
/// Plain fields: changing depth or the queue re-sorts nothing, unlike NGUI.
/// </summary>
public class UIPanel : MonoBehaviour
{
    public enum RenderQueue { Automatic, StartAt, Explicit }

    public int depth;
    public float alpha = 1f;
    public RenderQueue renderQueue;
    public int startingRenderQueue = 3000;
}
