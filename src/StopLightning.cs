/*
 * Shows a renderer for most of each stopTime-second cycle and hides it for the cycle's last two
 * seconds.
 */
using UnityEngine;

public class StopLightning : MonoBehaviour
{
    public float stopTime;
    public Renderer thisRender;
    float t;

    void Update()
    {
        t += Time.deltaTime;
        // With stopTime 5, it stays visible from 0 to 3 seconds and hidden from 3 to 5 seconds,
        // then t resets.
        if (t > stopTime)
        {
            t = 0f;
            thisRender.enabled = true;
        }
        else if (t > stopTime - 2f)
        {
            thisRender.enabled = false;
        }
    }
}
