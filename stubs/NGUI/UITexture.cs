// Stand-in for the NGUI plug-in's UITexture (NGUI is not served by any registry): only the members the scripts call.
using UnityEngine;

public class UITexture : UIWidget
{
    Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}
