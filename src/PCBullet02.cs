/*
 * Drives a homing missile taken from ObjectBuffer. On each enable, GetTarget picks a random
 * on-screen enemy plane, else a random on-screen tank, else the first boss on layer 8. It places a
 * lock-on marker on the target and schedules GoToTarget after 0.3 seconds. Until then, LateUpdate
 * pins the missile to stopPos. After launch it flies at 35 units per second, turns toward the
 * target after 0.2 seconds, checks hits by a camera ray, and returns to the pool after 2 seconds.
 */
using UnityEngine;

public class PCBullet02 : MonoBehaviour {
	public int damage ;
	public GameObject smorkObj ;
	[HideInInspector]
	public Transform stopPos ;
	private int curDamage ;
	
	private bool startMove ;
	
	private Transform target ;
	
	protected Transform thisTrans ;
	
	private LayerMask layer ;
	
	public GameObject LockTargetPrefab ;
	private GameObject LockTargetObj ;
	
	public GameObject BulletHitParticle ;
	
	private float t ;
	
	private RaycastHit hit ;
	
	void Start () {
		thisTrans = transform ;
		// This builds a bit mask holding only the Enemy layer, for the Raycast in rayTest.
		layer = 1 << LayerMask.NameToLayer("Enemy");
		
		float pcfireatt = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt/10f ;
		// Example: damage 10 and fireAtt 5 give pcfireatt 0.5, so 10 + 5 = 15, and after the minus
		// 2 below, 13. The value never drops below 1.
		curDamage = (int)(damage + pcfireatt*damage) ;
		curDamage = curDamage -2 ;
		if(curDamage <= 0) {
			curDamage = 1 ;
		}
		
	}
	
	/// <summary>
	/// Pooled bullets are re-enabled instead of created, so all per-flight state is reset here
	/// before a new target is chosen.
	/// </summary>
	void OnEnable () {
		t = 0 ;
		target = null ;
		
		if(smorkObj != null) {
			smorkObj.SetActive(false);
		}
		
		startMove = false ;
		
		GetTarget() ;
	}
	void OnDisable () {
		// This stops a pending launch from an earlier flight from firing after the bullet has gone
		// back to the pool.
		CancelInvoke("GoToTarget") ;
	}
	
	void GetTarget () {
		if(UIManager.UIManagerScript == null || PCManager.PCManagerScript.pcObj == null) {
			// Leaving early schedules no GoToTarget, so the bullet stays in its waiting state at
			// stopPos, or is returned at once if it has none.
			return ;
		}
		int tanksCount = UIManager.UIManagerScript.npcTanks.childCount ;
		// The array is sized for every tank, but only the first ivisible entries are filled.
		Transform []tanksTrans = new Transform[tanksCount] ;
		int ivisible =0 ;
		for(int i=0 ; i<tanksCount ; i++) {
			Vector3 v3Result = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(UIManager.UIManagerScript.npcTanks.GetChild(i).position) ;
			// A tank counts as visible when its screen point lies strictly inside the screen
			// rectangle.
			if(v3Result.x>0.0f && v3Result.x<Screen.width && v3Result.y>0.0f && v3Result.y<Screen.height) {
				tanksTrans[ivisible] = UIManager.UIManagerScript.npcTanks.GetChild(i) ;
				ivisible ++ ;
			}
			
		}
		
		int planeCount = UIManager.UIManagerScript.npcPlanes.childCount ;
		Transform []planesTrans = new Transform[planeCount] ;
		int iPlaneVisible =0 ;
		for(int i=0 ; i<planeCount ; i++) {
			Vector3 s_v3Result = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(UIManager.UIManagerScript.npcPlanes.GetChild(i).position) ;
			if(s_v3Result.x>0.0f && s_v3Result.x<Screen.width && s_v3Result.y>0.0f && s_v3Result.y<Screen.height) {
				planesTrans[iPlaneVisible] = UIManager.UIManagerScript.npcPlanes.GetChild(i) ;
				iPlaneVisible ++ ;
			}
			
		}
		
		if(PCManager.PCManagerScript.pcObj == null) {
			return ;
		}
		
		
		Ray ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position,
			                  PCManager.PCManagerScript.pcObj.position-UIManager.UIManagerScript.gameCameraTrans.position) ;
		float angle = Vector3.Angle(ray.direction,Vector3.down) ;
		Vector3 v3NewPoint = ray.GetPoint(100/Mathf.Cos(angle/180*Mathf.PI)) ;
		
		//优先去撞击飞机
		if(iPlaneVisible != 0) {
			// For planes, the transform locked is the first child of the chosen plane, not the
			// plane root.
			target = planesTrans[Random.Range(0,iPlaneVisible)].GetChild(0) ;
			if(LockTargetPrefab != null) {
				LockTargetObj = ObjectBuffer.InstantiateObject(LockTargetPrefab,new Vector3(target.position.x,target.position.y + 0.3f, target.position.z),Quaternion.Euler(90.0f,0.0f,0.0f)) as GameObject ;
				LockTargetObj.GetComponent<KV_LockTarget>().TargetTrans = target ;
			}
		}else if(ivisible != 0) {
			target = tanksTrans[Random.Range(0,ivisible)] ;
			if(LockTargetPrefab != null) {
				LockTargetObj = ObjectBuffer.InstantiateObject(LockTargetPrefab,new Vector3(target.position.x,target.position.y + 0.3f, target.position.z),Quaternion.Euler(90.0f,0.0f,0.0f)) as GameObject ;
				LockTargetObj.GetComponent<KV_LockTarget>().TargetTrans = target ;
			}
		}else if(target == null) {
			for(var z=0 ; z<UIManager.npcBoss.Length ; z++) {
				if(UIManager.npcBoss[z]) {
					// Bosses are considered only while on layer 8. The first one found in npcBoss
					// wins.
					if(UIManager.npcBoss[z].gameObject.layer == 8) {
						target = UIManager.npcBoss[z] ;
						if(LockTargetPrefab != null) {
							LockTargetObj = ObjectBuffer.InstantiateObject(LockTargetPrefab,new Vector3(target.position.x,target.position.y + 0.3f, target.position.z),Quaternion.Euler(90.0f,0.0f,0.0f)) as GameObject ;
							LockTargetObj.GetComponent<KV_LockTarget>().TargetTrans = target ;
						}
						Invoke("GoToTarget",0.3f) ;
						// Returning here stops the final Invoke below from scheduling a second
						// launch.
						return ;
					}

				}
			}
		}
		// This also runs when nothing was found, and then the missile flies straight.
		Invoke("GoToTarget",0.3f) ;

		
		
		
	}
	void GoToTarget () {
		if(smorkObj != null) {
			smorkObj.SetActive(true);
		}
		startMove = true ;
	}
	void LateUpdate () {
		// Outside GameRun the missile neither moves nor ages, because t is not advanced.
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
			if(!startMove) {
				if(stopPos) {
					thisTrans.position = stopPos.position ;
				}else{
					DestroyThis() ;
				}
				
			}else {
				rayTest() ;
				
				// t counts flight time only after launch; the 0.3-second wait is not included.
				t += Time.deltaTime ;
				if(t>0.2f) {
					if(target != null) {
						// A target that has left layer 8 is dropped, and the rest of this frame,
						// including the forward move, is skipped.
						if(target.gameObject.layer != 8) {
							target = null ;
							return ;
						}
						Ray ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position,
						                  target.position-UIManager.UIManagerScript.gameCameraTrans.position) ;
						float angle = Vector3.Angle(ray.direction,Vector3.down) ;
						// The aim point lies on the camera's sight line to the target, 40 units
						// below the camera. Example: at 60 degrees from straight down, cos is 0.5,
						// so the distance along the ray is 80.
						Vector3 v3NewPoint = ray.GetPoint(40/Mathf.Cos(angle/180*Mathf.PI)) ;
						Quaternion q4Angle = Quaternion.LookRotation(v3NewPoint - thisTrans.position);
						// The turn is smoothed: at 60 fps each frame moves about 0.15 of the way
						// to the aim rotation.
						thisTrans.rotation = Quaternion.Lerp(thisTrans.rotation,q4Angle,Time.deltaTime*9) ;
						
					}else{
						// With no target, pitch and roll are flattened and only the heading is
						// kept.
						thisTrans.eulerAngles = new Vector3(0.0f,thisTrans.eulerAngles.y,0.0f) ;
					}
					
					
				}
				thisTrans.Translate(Vector3.forward*Time.deltaTime*35) ;
				if(t>2.0f) {
					// At 35 units per second, the missile covers about 70 units before it is
					// returned.
					DestroyThis() ;
				}
			}
		}
	}
	void rayTest () {
		// A hit is any Enemy collider within 230 units on the line from the camera through the
		// missile. A hit therefore depends on covering the enemy on screen, not on touching it.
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
