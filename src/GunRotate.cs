/*
 * Has an empty Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;
/// <summary>
/// C^Wl
/// </summary>
public class GunRotate : MonoBehaviour
{    
    void Start()
    {        
    }

    void Update()
    {
    }
}
