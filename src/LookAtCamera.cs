using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    Transform thisTransform;

    // Use this for initialization
    void Start()
    {
        thisTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (UIManager.UIManagerScript.gameCameraTrans)
            thisTransform.LookAt(UIManager.UIManagerScript.gameCameraTrans.position);
    }

}
