// Stand-in for the NGUI plug-in's IgnoreTimeScale (NGUI is not served by any registry): only the members the scripts call.
// A clock on unscaled time, so that things still move while Time.timeScale is 0 (a paused game).
// It holds no Unity message methods (Start, Update, OnEnable...): GameFail and GameWin derive from it and have their own.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    // The unscaled seconds the last UpdateRealTimeDelta call measured.
    protected float realTimeDelta = 0f;

    float mLastTime = 0f;
    bool mClockRunning = false;

    // Unscaled seconds since the previous call; the first call (and the first one after
    // RestartRealTimeClock) gives 0.
    protected float UpdateRealTimeDelta()
    {
        float now = Time.realtimeSinceStartup;
        if (mClockRunning)
        {
            realTimeDelta = now > mLastTime ? now - mLastTime : 0f;
        }
        else
        {
            realTimeDelta = 0f;
            mClockRunning = true;
        }
        mLastTime = now;
        return realTimeDelta;
    }

    // The next UpdateRealTimeDelta call starts counting afresh (gives 0).
    protected void RestartRealTimeClock()
    {
        mClockRunning = false;
    }
}
