/*
 * At GameQuality above zero, spawns a cloud every 5 seconds after a 2-second delay. Each cloud
 * appears at CloudHeight, 100 units ahead in z of the object tagged Control.
 */
using UnityEngine;

public class KV_PlaneParticle : MonoBehaviour {
	public GameObject CloudObj ;
	private Transform ControlTransform ;
	
	private int iRandom ;
	public float CloudHeight = 40 ;
	// Use this for initialization
	void Start () {
		if(UIManager.GameQuality > 0) {
			ControlTransform = GameObject.FindWithTag("Control").transform ;
			InvokeRepeating("CreateCloud",2,5) ;
		}
		
	}
	void CreateCloud () {
		// The integer overload of Random.Range excludes the maximum, so the x offset runs from -15
		// to 14.
		iRandom = Random.Range(-15,15) ;
		Instantiate(CloudObj,new Vector3(ControlTransform.position.x+iRandom , CloudHeight , ControlTransform.position.z+100) , Quaternion.identity) ;
	}
	
}
