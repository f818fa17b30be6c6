/*
 * Fires from each mount in turn, EachTime apart, for num rounds, then waits intervalTime and
 * repeats. Each spawned bullet is handed its mount as stopPos so it waits there until its own
 * launch. type chooses which bullet component receives stopPos.
 */
using UnityEngine;
using System.Collections;

public class PCFlower03 : FlowerAttribute {
	public float Delay ;
	 /// <summary>
	 /// This field is static, so every PCFlower03 shares it: any OnEnable overwrites it, and any
	 /// loop that finishes a cycle sets it to 0 for all of them.
	 /// </summary>
	 private static float DelayX ;
	
	public float EachTime ;
	public int type = 1 ;
	
	public void OnEnable () {
		DelayX = Delay ;
		StopAllCoroutines() ;
		StartCoroutine(Flower()) ;
	}
	
	void Start () {
		Init() ;
		
		
	}
	
	IEnumerator Flower () {

		
		yield return new WaitForSeconds(DelayX);
		for(int j=0 ; j<num ; j++) {
			for(int i=0 ; i<bulletPos.Length ; i++) {
				if(enabled == true) {
					GameObject obj = ObjectBuffer.InstantiateObject(bullet,bulletPos[i].position,Quaternion.Euler(0.0f,bulletPos[i].eulerAngles.y,0.0f)) as GameObject ;
					if(type == 1) {
						obj.GetComponent<PCBullet02>().stopPos = bulletPos[i] ;
						
					}else if(type == 2) {
						obj.GetComponent<Bullet03>().stopPos = bulletPos[i] ;
					}else if(type == 3) {
						obj.GetComponent<PCBullet04>().stopPos = bulletPos[i] ;
					}else if(type == 4) {
						obj.GetComponent<PCBullet05>().stopPos = bulletPos[i] ;
					}
					
				}
				// The EachTime wait runs after every mount, even when the shot was skipped because
				// the component is disabled.
				yield return new WaitForSeconds(EachTime) ;
			}
			
			yield return new WaitForSeconds(numTime) ;
		}
		yield return new WaitForSeconds(intervalTime);
		DelayX = 0.0f ;
		StartCoroutine(Flower()) ;
	}
}
