/*
 * Moves a cloud along negative z by CloudSpeed each frame and removes it once DestroyTime seconds
 * have passed.
 */
using UnityEngine;
using System.Collections;

public class KV_CloudMove : MonoBehaviour {
	private Transform thisTransform ;
	public float CloudSpeed = 0.6F ;
	public float DestroyTime = 5 ;
	// Use this for initialization
	void Start () {
		thisTransform = transform ;
		SendMessage("DestroyCloud") ;
	}
	
	// Update is called once per frame
	void Update () {
		// The step is applied per frame rather than per second, so clouds drift faster at higher
		// frame rates.
		thisTransform.position = new Vector3(transform.position.x , thisTransform.position.y , thisTransform.transform.position.z-CloudSpeed) ;
	}
	
	public IEnumerator DestroyCloud () {
		yield return new WaitForSeconds(DestroyTime) ;
		
		Destroy(gameObject) ;
	}
}
