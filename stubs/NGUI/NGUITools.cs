// NGUI replacement: NGUITools, UICamera
using UnityEngine;

public static class NGUITools
{
    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
            depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }
}

/// <summary>
/// Casts no rays, so lastHit keeps its default, unlike NGUI's UICamera, which sets it on hits.
/// </summary>
public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;
}
