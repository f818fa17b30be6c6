// Stand-in for the NGUI plug-in's UIAtlas (NGUI is not served by any registry): only the members the scripts call.
// The atlas is a list of named sprites; the host fills spriteList.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public string name = "";
        // The sprite's rectangle in the atlas texture, in UV (0..1) units.
        public Rect inner;
    }

    public List<Sprite> spriteList = new List<Sprite>();

    // The sprite with that name, or null when there is none.
    public Sprite GetSprite(string name)
    {
        for (int i = 0; i < spriteList.Count; i++)
        {
            Sprite s = spriteList[i];
            if (s != null && s.name == name)
            {
                return s;
            }
        }
        return null;
    }
}
