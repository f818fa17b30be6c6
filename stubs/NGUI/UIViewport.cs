// Stand-in for the NGUI plug-in's UIViewport (NGUI is not served by any registry): only the members the scripts call.
// Nothing is drawn, so the viewport only keeps its camera.
using UnityEngine;

public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
}
