/*
 * Picks the bullet prefab and sprite for SelectPlane.curPlane. From the remaining attack upgrades
 * it then decides which mount points in PlaneShouBulletFObj receive a bullet instance.
 */
using UnityEngine;

public class KV_PlaneShow : MonoBehaviour {
	public GameObject[] PlaneShouBulletPrefabObj ;
	public UISprite PlaneSprite ;
	public int NextLevelAdd ;
	private GameObject PlaneShouBulletObj ;
	private GameObject BulletInstantiateObj ;
	public GameObject[] PlaneShouBulletFObj ;
	
	private int curPlane ;
	// Use this for initialization
	void Start () {
		curPlane = SelectPlane.curPlane ;
		PlaneShouBulletObj = PlaneShouBulletPrefabObj[curPlane] ;
		PlaneSprite.spriteName = "feiji" + curPlane.ToString() ;
		// Example: fireAttFull 10, fireAtt 7 and NextLevelAdd 0 give upLevel 3, so childLevel is 2
		// and mounts 0, 1 and 2 are filled.
		int upLevel = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt - NextLevelAdd ;
		int childLevel = 5 - upLevel ;
		if(childLevel == 0) {
			InstantiateBullet(1) ;
		}else if(childLevel == 1) {
			InstantiateBullet(0) ;
			InstantiateBullet(2) ;
		}else if(childLevel == 2) {
			InstantiateBullet(0) ;
			InstantiateBullet(1) ;
			InstantiateBullet(2) ;
		}else if(childLevel > 2 && childLevel < 7){
			InstantiateBullet(0) ;
			InstantiateBullet(2) ;
			InstantiateBullet(3) ;
			InstantiateBullet(4) ;
		}
		
		
	}
	
	void InstantiateBullet (int i) {
		// Each call parents a new copy under mount i and resets its local rotation and scale to
		// match the mount.
		BulletInstantiateObj = (GameObject)Instantiate(PlaneShouBulletObj) ;
		BulletInstantiateObj.transform.parent = PlaneShouBulletFObj[i].transform ;
		BulletInstantiateObj.transform.localRotation = Quaternion.identity ;
		BulletInstantiateObj.transform.localScale = Vector3.one ;
	}
}
