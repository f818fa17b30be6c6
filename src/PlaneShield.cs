/*
 * Keeps the shield on the player plane by copying PCManager's pcObj position in LateUpdate, after
 * every Update has moved it; nothing happens while pcObj is missing.
 */
using UnityEngine;

public class PlaneShield : MonoBehaviour {
    Transform thisTrans;
    // Use this for initialization

    void Awake()
    {
        thisTrans = this.transform;
    }

    void LateUpdate()
    {
        ShieldSetPosition();
    }

    public void ShieldSetPosition()
    {
        if (PCManager.PCManagerScript.pcObj)
        {
            thisTrans.position = PCManager.PCManagerScript.pcObj.position;
        }
    }
}
