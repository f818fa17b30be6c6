// Stand-in for the NGUI plug-in's TweenAlpha (NGUI is not served by any registry): only the members the scripts call.
// Tweens the alpha of the widget (UISprite, UILabel, UITexture) on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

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
        mWidget.alpha = from + (to - from) * factor;
    }
}
