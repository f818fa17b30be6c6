/*
 * Scrolls mat's main texture offset by (u, v) times scale for each 1/60 second of elapsed time,
 * applied whenever more than 0.01 seconds have built up.
 */
using UnityEngine;

public class TextrueMove : MonoBehaviour {

    public float t;
    public Material mat;
    public float u = -0.002f;
    public float v = -0.005f;
    public float scale = 1;

    private Vector2 os = new Vector2(0, 0);

    void Update()
    {
        t += Time.deltaTime;
        if (t > (0.01))
        {
            // Multiplying by t*60 ties speed to time: at 60 fps, t is about 0.0167, so each step
            // is about u*scale horizontally and v*scale vertically.
            os = new Vector2(os.x + u * scale * t * 60, os.y + v * scale * t * 60);
            mat.SetTextureOffset("_MainTex", os);
            t = 0f;
        }
    }
}
