// Stand-in for the NGUI plug-in's UISprite (NGUI is not served by any registry): only the members the scripts call.
using UnityEngine;

public class UISprite : UIWidget
{
    string mSpriteName = "";
    float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    // How much of the sprite is shown, kept between 0 and 1.
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    // Not an NGUI member: the project's own helper (called by Achievement). Sets the sprite and the scale.
    public void ChangeSprite(string name, Vector3 scale)
    {
        spriteName = name;
        transform.localScale = scale;
    }
}
