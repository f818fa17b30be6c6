/*
 * Drives a straight missile taken from ObjectBuffer. It waits 0.3 seconds held at stopPos with its
 * smoke hidden. It then flies forward at 35 units per second without steering, damages the first
 * enemy it covers on screen, and returns to the pool after 3 seconds.
 */
using UnityEngine;

public class PCBullet04 : MonoBehaviour {
	public int damage ;
	public GameObject smorkObj ;
	[HideInInspector]
	public Transform stopPos ;
	private int curDamage ;
	
	private bool startMove ;
	
	protected Transform thisTrans ;
	
	private LayerMask layer ;
	
	private GameObject LockTargetObj ;
	
	public GameObject BulletHitParticle ;
	
	private float t ;
	
	private RaycastHit hit ;
	
	void Start () {
		thisTrans = transform ;
		layer = 1 << LayerMask.NameToLayer("Enemy");
		
		float pcfireatt = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt/10f ;
		curDamage = (int)(damage + pcfireatt*damage) ;
		// Example: damage 4 and fireAtt 0 give 4 minus 2, so 2. Any result of 0 or less becomes 1.
		curDamage = curDamage -2 ;
		if(curDamage <= 0) {
			curDamage = 1 ;
		}
		
	}
	
	void OnEnable () {
		t = 0 ;
		// smorkObj has no null check here, unlike PCBullet02, so it must be assigned.
		smorkObj.SetActive(false);
		startMove = false ;
		
		Invoke("GoToTarget",0.3f) ;
	}
	void OnDisable () {
		// This prevents a stale launch from a previous flight after the bullet goes back to the
		// pool.
		CancelInvoke("GoToTarget") ;
	}
	
	void GoToTarget () {
		smorkObj.SetActive(true);
		startMove = true ;
	}
	
	void LateUpdate () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
			if(!startMove) {
				if(stopPos) {
					thisTrans.position = stopPos.position ;
				}else{
					// During the wait, a missile with no stopPos is returned to the pool at once
					// instead of hovering.
					DestroyThis() ;
				}
				
			}else {
				rayTest() ;
				
				t += Time.deltaTime ;
				
				thisTrans.Translate(Vector3.forward*Time.deltaTime*35) ;
				// At 35 units per second, the missile travels about 105 units before it is
				// returned.
				if(t>3.0f) {
					DestroyThis() ;
				}
			}
		}
	}
	void rayTest () {
		// This uses the same screen-overlap test as PCBullet02: a camera ray through the missile
		// up to 230 units on the Enemy layer.
		if(Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,thisTrans.position-UIManager.UIManagerScript.gameCameraTrans.position,out hit,230,layer)) {
			UIManager.AddCombo() ;
			if(BulletHitParticle != null && UIManager.GameQuality == 1) {
				Instantiate(BulletHitParticle,thisTrans.position,Quaternion.identity) ;
			}
			hit.transform.SendMessage("ApplyDamage",curDamage) ;
			ObjectBuffer.DestroyBufferObject(gameObject) ;
		}
	}
	void DestroyThis () {
		ObjectBuffer.DestroyBufferObject(gameObject) ;
	}
}
