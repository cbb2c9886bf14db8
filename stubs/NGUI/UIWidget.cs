// NGUI replacement: widgets keep their state and draw nothing
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public int depth;
    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;
    public Color color = Color.white;

    public float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }
    public void SetDimensions(int w, int h, int unused = 0) { width = w; height = h; }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public enum Effect { None, Shadow, Outline }

    string mText = "";
    public int fontSize = 16;
    public bool supportEncoding = true;
    public Overflow overflowMethod;
    public Effect effectStyle;
    public int spacingY;
    public int maxLineCount;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    /// <summary>
    /// Ignores worldPos and returns the target of the first [url=...] tag in the text, whereas NGUI
    /// returns the link under the given position.
    /// </summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        int i = mText.IndexOf("[url=");
        int e = i < 0 ? -1 : mText.IndexOf(']', i);
        return e < 0 ? null : mText.Substring(i + 5, e - i - 5);
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
}

public class UISlicedSprite : UISprite
{
}

public class UIAtlas : UnityEngine.Object
{
}
