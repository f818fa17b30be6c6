/*
 * Fires one shot per mount, numTime apart, then waits intervalTime and repeats. An optional
 * effects object is instantiated at each mount as it fires. Delay applies only to the first cycle
 * after each enable.
 */
using UnityEngine;
using System.Collections;

public class PCFlower09 : FlowerAttribute {
	public float Delay ;
	/// <summary>
	/// Unlike PCFlower03, this is per instance, so each launcher keeps its own first-cycle delay.
	/// </summary>
	private float DelayX ;
	
	public void OnEnable () {
		DelayX = Delay ;
		StopAllCoroutines() ;
		StartCoroutine(Flower()) ;
	}
	
	void Start () {
		Init() ;
		
		curBullet = bullet ;
	}
	
	IEnumerator Flower () {

		yield return new WaitForSeconds(DelayX);
		for(int i=0 ; i<bulletPos.Length ; i++) {
			if(enabled == true) {
				if(effects) {
					Instantiate(effects,bulletPos[i].position,Quaternion.identity) ;
				}
				ObjectBuffer.InstantiateObject(bullet,bulletPos[i].position,Quaternion.Euler(0.0f,bulletPos[i].eulerAngles.y,0.0f)) ;
			}
			yield return new WaitForSeconds(numTime) ;
		}
	
		yield return new WaitForSeconds(intervalTime);
		// Clearing the delay here makes every later cycle start right after intervalTime.
		DelayX = 0f ;
		StartCoroutine(Flower()) ;
	}
}
