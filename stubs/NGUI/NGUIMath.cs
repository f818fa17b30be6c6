// Stand-in for the NGUI plug-in's NGUIMath (NGUI is not served by any registry): only the members the scripts call.
using System;
using UnityEngine;

public static class NGUIMath
{
    // A rectangle in UV units (0..1) turned into pixels of a width x height texture.
    public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
    {
        float x = rect.x * width;
        float y = rect.y * height;
        float w = rect.width * width;
        float h = rect.height * height;
        if (round)
        {
            x = (float)Math.Round(x);
            y = (float)Math.Round(y);
            w = (float)Math.Round(w);
            h = (float)Math.Round(h);
        }
        return new Rect(x, y, w, h);
    }
}
