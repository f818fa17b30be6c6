// Stand-in for the NGUI plug-in's TweenTransform (NGUI is not served by any registry): only the members the scripts call.
// Moves, turns and scales the object between two other transforms: position and rotation in the
// world, localScale. With no `from`, it starts from where the object was the first time it played.
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    bool mHaveStart = false;
    Vector3 mStartPosition;
    Quaternion mStartRotation;
    Vector3 mStartScale;

    protected override void OnUpdate(float factor)
    {
        if (to == null)
        {
            return;
        }
        Vector3 fromPosition;
        Quaternion fromRotation;
        Vector3 fromScale;
        if (from != null)
        {
            fromPosition = from.position;
            fromRotation = from.rotation;
            fromScale = from.localScale;
        }
        else
        {
            if (!mHaveStart)
            {
                mHaveStart = true;
                mStartPosition = transform.position;
                mStartRotation = transform.rotation;
                mStartScale = transform.localScale;
            }
            fromPosition = mStartPosition;
            fromRotation = mStartRotation;
            fromScale = mStartScale;
        }
        transform.position = fromPosition + (to.position - fromPosition) * factor;
        transform.rotation = Quaternion.Slerp(fromRotation, to.rotation, factor);
        transform.localScale = fromScale + (to.localScale - fromScale) * factor;
    }
}
