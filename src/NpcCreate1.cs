/*
 * Spawns endless waves starting 0.5 s after Start. A random planeList prefab appears every 4
 * seconds from the start, and a random planeList1 prefab every 8 seconds from second 8. Each is
 * parented here, with the prefab's pose used as local offsets.
 */
using UnityEngine;
using System.Collections;

public class NpcCreate1 : MonoBehaviour {

    /// <summary>
    /// Ƿj걪
    /// </summary>
    public Transform[] planeList;
    /// <summary>
    /// a
    /// </summary>
    public Transform[] planeList1;
    private Transform thisTransform;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        thisTransform = transform;
        //条^̕wɎNCݕWʂ생̕}
        InvokeRepeating("CreatePlane", 0,4);
        InvokeRepeating("CreatePlane1", 8,8);
    }

    void CreatePlane()
    {
        int planeNum = Random.Range(0, planeList.Length);
        Transform tran = (Transform)Instantiate(planeList[planeNum]);
        tran.parent = thisTransform;
        //localPosition~localRotation
		tran.localPosition = planeList [planeNum].position;
        tran.localRotation = planeList[planeNum].rotation;
    }

    void CreatePlane1()
    {
        int planeNum = Random.Range(0, planeList1.Length);
        Transform tran = (Transform)Instantiate(planeList1[planeNum]);
        tran.parent = thisTransform;
        //localPosition~localRotation
        tran.localPosition = planeList1[planeNum].position;
        tran.localRotation = planeList1[planeNum].rotation;
    }
}
