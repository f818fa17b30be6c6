/*
 * Schedules a level's enemy waves from three prefab lists and delay arrays, the boss after
 * bossTime seconds, and a blood pickup three seconds later. All timing starts 0.5 s after Start.
 * Each spawned plane is parented to this object, with the prefab's own position and rotation used
 * as local offsets.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// uNpch
/// </summary>
public class NpcCreate : MonoBehaviour {
    /// <summary>
    /// N
    /// </summary>
    public Transform boss;
    /// <summary>
    /// ݕɉN
    /// </summary>
    public float bossTime = 180;
    /// <summary>
    /// NprߛŤ
    /// </summary>
    public bool bossPos;
    /// <summary>
    /// ɎуNpDcANpɌ1DcbANp2Dc
    /// </summary>
    public Transform[] planeList;
    public float[] time;
    /// <summary>
    /// NplDcA
    /// </summary>
    public Transform[] planeList1;
    public float[] time1;
    /// <summary>
    /// Np2Dc
    /// </summary>
    public Transform[] planeList2;
    public float[] time2;
    private Transform thisTransform;
    /// <summary>
    /// Ť
    /// </summary>
    public GameObject bloodObj;
	/// <summary>
	/// xbossXBOSS11ݏǏr
	/// </summary>
	public static bool IsBoss;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        thisTransform = transform;
        if (boss)
        {
            // With the default of 180, the boss appears 180.5 s after Start and the blood object
            // at 183.5 s.
            Invoke("CreateBoss",bossTime);
        }
        StartCoroutine(CreatePlane());
        StartCoroutine(CreatePlane1());
        StartCoroutine(CreatePlane2());
        if (bloodObj)
        {
            Invoke("CreateBlood",bossTime +3);
        }
    }

    void CreateBlood()
    {
        // Placed 30 units below and 60 ahead of the control position.
        Instantiate(bloodObj, UIManager.UIManagerScript.control.position +
            new Vector3(0, -30, 60), Quaternion.identity);
    }
    /// <summary>
    /// Np
    /// </summary>
    /// <returns></returns>
    IEnumerator CreatePlane()
    {
        yield return new WaitForSeconds(0);
        // The delays add up: time = {2, 3, 5} spawns at 2, 5 and 10 seconds after the coroutine
        // starts, each a random prefab from planeList.
        for (int i = 0; i < time.Length; i++)
        {
            yield return new WaitForSeconds(time[i]);
            int planeNum = Random.Range(0, planeList.Length);
            Transform tran = (Transform)Instantiate(planeList[planeNum]);
            tran.parent = thisTransform;
            //localPosition~localRotation
			tran.localPosition = planeList [planeNum].position;
            tran.localRotation = planeList[planeNum].rotation;
        }
    }

    IEnumerator CreatePlane1()
    {
        yield return new WaitForSeconds(0);
        for (int i = 0; i < time1.Length; i++)
        {
            yield return new WaitForSeconds(time1[i]);
            int planeNum = Random.Range(0, planeList1.Length);
            Transform tran = (Transform)Instantiate(planeList1[planeNum]);
            tran.parent = thisTransform;
            //localPosition~localRotation
            tran.localPosition = planeList1[planeNum].position;
            tran.localRotation = planeList1[planeNum].rotation;
        }
    }

    IEnumerator CreatePlane2()
    {
        yield return new WaitForSeconds(0);
        for (int i = 0; i < time2.Length; i++)
        {
            yield return new WaitForSeconds(time2[i]);
            // Unlike the other lists, planeList2 is used in order, so it needs at least as many
            // entries as time2.
            Transform tran = (Transform)Instantiate(planeList2[i]);
            tran.parent = thisTransform;
            //localPosition~localRotation
            tran.localPosition = planeList2[i].position;
            tran.localRotation = planeList2[i].rotation;
        }
    }
    
    /// <summary>
    /// N
    /// </summary>
    void CreateBoss()
    {
        Transform tran = (Transform)Instantiate(boss);
        Vector3 pcPos = UIManager.UIManagerScript.control.position;
        Vector3 bossPos = boss.position;
        // When bossPos is true, the prefab's stored position is kept; otherwise its z is treated
        // as an offset from the control. For example, a prefab z of 100 and a control z of 250
        // give 350.
        if (this.bossPos)
        {
            tran.position = bossPos;
        }
        else
        {
            tran.position = new Vector3(bossPos.x, bossPos.y, pcPos.z + bossPos.z);
        }
		// IsBoss is static, so it stays true for any later reader.
		IsBoss = true;
    }
}
