// Stand-in for the NGUI plug-in's UIWidget (NGUI is not served by any registry): only the members the scripts call.
// Nothing is drawn; a widget only keeps its colour.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    Color mColor = new Color(1f, 1f, 1f, 1f);

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    // The alpha is the colour's a.
    public float alpha
    {
        get { return mColor.a; }
        set
        {
            Color c = mColor;
            c.a = value;
            mColor = c;
        }
    }

    // Nothing to draw, so nothing to size.
    public virtual void MakePixelPerfect()
    {
    }
}
