// Stand-in for the NGUI plug-in's TweenRotation (NGUI is not served by any registry): only the members the scripts call.
// Tweens transform.localRotation between two sets of Euler angles (the angles are blended, so
// from (0,0,0) to (0,0,720) spins twice).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(from + (to - from) * factor);
    }
}
