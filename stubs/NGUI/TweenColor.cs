// Stand-in for the NGUI plug-in's TweenColor (NGUI is not served by any registry): only the members the scripts call.
// Tweens the colour of the widget (UISprite, UILabel, UITexture) on the same object.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = new Color(1f, 1f, 1f, 1f);
    public Color to = new Color(1f, 1f, 1f, 1f);

    UIWidget mWidget;

    protected override void OnUpdate(float factor)
    {
        if (mWidget == null)
        {
            mWidget = GetComponent<UIWidget>();
            if (mWidget == null)
            {
                return;
            }
        }
        mWidget.color = new Color(
            from.r + (to.r - from.r) * factor,
            from.g + (to.g - from.g) * factor,
            from.b + (to.b - from.b) * factor,
            from.a + (to.a - from.a) * factor);
    }
}
