// Stand-in for the NGUI plug-in's NGUITools (NGUI is not served by any registry): only the members the scripts call.
using UnityEngine;

public static class NGUITools
{
    // There is no sound device: nothing is played and no source is made.
    public static AudioSource PlaySound(AudioClip clip)
    {
        return PlaySound(clip, 1f);
    }

    public static AudioSource PlaySound(AudioClip clip, float volume)
    {
        return null;
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    // Every direct child of go, not go itself.
    public static void SetActiveChildren(GameObject go, bool state)
    {
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(state);
        }
    }
}
