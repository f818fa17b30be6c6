/*
 * Fires one mount per intervalTime, cycling through bulletPos. If bulletPos1 is non-empty, it also
 * fires from the mount at the same index there, so bulletPos1 then needs at least as many entries
 * as bulletPos. The loop restarts forever.
 */
using UnityEngine;
using System.Collections;

public class PCFlower08 : FlowerAttribute {

	public Transform[] bulletPos1 ;
	
	void Start () {
		Init() ;
	}
	
	public void OnEnable () {
		// Stopping first keeps repeated enables from stacking parallel loops.
		StopAllCoroutines() ;
		StartCoroutine(Flower()) ;
	}
	
	IEnumerator Flower () {
		yield return new WaitForSeconds(0);
		
		for(int i=0 ; i<bulletPos.Length ; i++) {
			if(enabled == true) {
				ObjectBuffer.InstantiateObject(bullet,bulletPos[i].position,Quaternion.Euler(0.0f,bulletPos[i].eulerAngles.y,0.0f)) ;
				if(bulletPos1.Length != 0) {
					// The second shot uses the same index i, pairing each bulletPos mount with its
					// counterpart.
					ObjectBuffer.InstantiateObject(bullet,bulletPos1[i].position,Quaternion.Euler(0.0f,bulletPos1[i].eulerAngles.y,0.0f)) ;
				}
			}
			yield return new WaitForSeconds(intervalTime) ;
		}
		StartCoroutine(Flower()) ;
	}
}
