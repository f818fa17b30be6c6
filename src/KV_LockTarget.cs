/*
 * Keeps a pooled lock-on marker 0.3 units above TargetTrans. It hands the marker back to
 * ObjectBuffer after 1.8 seconds, or earlier if the target disappears.
 */
using UnityEngine;
using System.Collections;

public class KV_LockTarget : MonoBehaviour {
	public Transform TargetTrans ;
	private Transform ThisTrans ;
	private bool isLock ;
	// Use this for initialization
	void OnEnable () {
		ThisTrans = transform ;
		// This is reset in OnEnable because pooled markers are re-enabled rather than recreated.
		isLock = true ;
		StartCoroutine(EndLockTarget()) ;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(TargetTrans != null) {
			ThisTrans.position = new Vector3(TargetTrans.position.x,TargetTrans.position.y + 0.3f, TargetTrans.position.z) ;
		}else if(isLock){
			// Clearing isLock makes the lost-target return happen only once, not on every later
			// frame.
			isLock = false ;
			ObjectBuffer.DestroyBufferObject(gameObject) ;
		}
	}
	
	IEnumerator EndLockTarget () {
		yield return new WaitForSeconds(1.8f) ;
		ObjectBuffer.DestroyBufferObject(gameObject) ;
	}
}
