// Stand-in for the NGUI plug-in's UITweener (NGUI is not served by any registry): only the members the scripts call.
// While enabled, a tween moves its factor from 0 to 1 (forward) or 1 to 0 (reverse) in `duration`
// unscaled seconds and sets its value each frame. At the end it sets the final value, disables
// itself and tells eventReceiver (callWhenFinished, with its object's name).
using UnityEngine;

public abstract class UITweener : IgnoreTimeScale
{
    public enum Method
    {
        Linear,
        EaseInOut,
    }

    public Method method = Method.Linear;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mFactor = 0f;
    bool mForward = true;

    // Sets the tweened value for a factor (0 = from, 1 = to; already eased).
    protected abstract void OnUpdate(float factor);

    // Enabled again after a pause: the time spent disabled does not count.
    protected void OnEnable()
    {
        RestartRealTimeClock();
    }

    protected void Update()
    {
        float delta = UpdateRealTimeDelta();
        float step = duration > 0f ? delta / duration : 1f;
        mFactor += mForward ? step : -step;

        bool finished = mForward ? mFactor >= 1f : mFactor <= 0f;
        if (finished)
        {
            mFactor = mForward ? 1f : 0f;
        }
        OnUpdate(Ease(mFactor));

        if (finished)
        {
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, gameObject.name, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    // Plays toward the other end: a tween at its start plays forward, one at its end plays back,
    // one half way turns round.
    public void Toggle()
    {
        if (mFactor <= 0f)
        {
            mForward = true;
        }
        else if (mFactor >= 1f)
        {
            mForward = false;
        }
        else
        {
            mForward = !mForward;
        }
        RestartRealTimeClock();
        enabled = true;
    }

    // Back to the start of the current direction (and that value set); playing or not is left as it is.
    public void Reset()
    {
        mFactor = mForward ? 0f : 1f;
        RestartRealTimeClock();
        OnUpdate(Ease(mFactor));
    }

    float Ease(float f)
    {
        return method == Method.EaseInOut ? f * f * (3f - 2f * f) : f;
    }

    // The T on go (or a new one), set to play forward from its start over duration seconds.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
        {
            tween = go.AddComponent<T>();
        }
        tween.duration = duration;
        tween.mForward = true;
        tween.mFactor = 0f;
        tween.RestartRealTimeClock();
        tween.enabled = true;
        return tween;
    }
}
