/*
 * Waits createTime seconds, then spawns the plane prefab as a child at the spawner's position and
 * rotation. It hands the spawner's FlowerAttribute and PlanePath to the plane's NpcPlane01,
 * enables them and removes this component. The prefab must carry NpcPlane01 and the spawner a
 * PlanePath, because neither lookup is checked.
 */
using UnityEngine;
using System.Collections;

public class CreatePlane : MonoBehaviour {

    public Transform planePrefab;
    public float createTime;
    /// <summary>NpcH̫}wLfCjژ}g</summary>
    public PlanePath path;
    public FlowerAttribute flower;
    public bool IsLookAt;

	IEnumerator Start () 
    {
        Transform thisTransform = transform;
        yield return new WaitForSeconds(createTime);
        Transform tran = (Transform)Instantiate(planePrefab, thisTransform.position, thisTransform.rotation);
        tran.parent = thisTransform;
        thisTransform.parent = UIManager.UIManagerScript.npcPlanes;
        NpcPlane01 np = tran.GetComponent<NpcPlane01>();
        np.IsLookAt = this.IsLookAt;
        flower = thisTransform.GetComponent<FlowerAttribute>();
        if (flower != null)
        {
            flower.bullet = np.bullet;
            flower.bulletPos = np.bulletPos;
            np.flower = flower;
            flower.enabled = true;
        }
        
        path = thisTransform.GetComponent<PlanePath>();
        np.path = path;
        path.enabled = true;
        Destroy(this);
	}
	
}
