/*
 * Repeatedly fires volleys using the settings from FlowerAttribute. Each cycle spawns num volleys,
 * one bullet per bulletPos, spaced numTime apart, then waits intervalTime and starts over.
 */
using UnityEngine;
using System.Collections;

public class PCFlower01 : FlowerAttribute {

	void Start () {
		Init() ;
	}
	
	public void OnEnable () {
		// This clears any running loop so that re-enabling never runs two firing loops at once.
		StopAllCoroutines() ;
		StartCoroutine(Flower()) ;
	}
	
	IEnumerator Flower () {
		yield return new WaitForSeconds(0);
		for(int j=0 ; j<num ; j++) {
			for(int i=0 ; i<bulletPos.Length ; i++) {
				// Disabling the component does not stop the coroutine, so this check suppresses
				// the shots while the timing continues.
				if(enabled == true) {
					ObjectBuffer.InstantiateObject(bullet,bulletPos[i].position,Quaternion.Euler(0.0f,bulletPos[i].eulerAngles.y,0.0f)) ;
				}
			}
			yield return new WaitForSeconds(numTime) ;
		}
		yield return new WaitForSeconds(intervalTime);
		StartCoroutine(Flower()) ;
	}
}
