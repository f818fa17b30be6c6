// Stand-in for the NGUI plug-in's UILabel (NGUI is not served by any registry): only the members the scripts call.
using UnityEngine;

public class UILabel : UIWidget
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value; }
    }
}
