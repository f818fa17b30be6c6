/*
 * Drives a very fast aimed shot taken from ObjectBuffer. On enable, GetTarget chooses a target
 * with the same priority as PCBullet02 (planes, then tanks, then a boss on layer 8) but places no
 * marker, and requests GoToTarget with no delay. GoToTarget snaps the heading toward the target
 * once, with no steering afterward. The shot then flies at 280 units per second and is returned
 * after 0.3 seconds or on a hit, which may also play the bullet sound.
 */
using UnityEngine;

public class PCBullet05 : MonoBehaviour {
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
		layer = 1 << LayerMask.NameToLayer("Enemy");
		
		float pcfireatt = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt/10f ;
		curDamage = (int)(damage + pcfireatt*damage) ;
		curDamage = curDamage -2 ;
		// Damage follows the shared rule: damage scaled by fireAtt/10, minus 2, and never below 1.
		if(curDamage <= 0) {
			curDamage = 1 ;
		}
		
	}
	
	void OnEnable () {
		t = 0 ;
		target = null ;
		// smorkObj is used without a null check here and in GoToTarget, so it must be assigned.
		smorkObj.SetActive(false);
		
		startMove = false ;
		
		GetTarget() ;
	}
	void OnDisable () {
		CancelInvoke("GoToTarget") ;
	}
	
	void GetTarget () {
		if(UIManager.UIManagerScript == null || PCManager.PCManagerScript.pcObj == null) {
			// An early return schedules no launch, so the shot waits at stopPos, or is returned at
			// once if it has none.
			return ;
		}
		int tanksCount = UIManager.UIManagerScript.npcTanks.childCount ;
		Transform []tanksTrans = new Transform[tanksCount] ;
		int ivisible =0 ;
		for(int i=0 ; i<tanksCount ; i++) {
			Vector3 v3Result = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(UIManager.UIManagerScript.npcTanks.GetChild(i).position) ;
			// Here visibility needs the point to lie more than 0.1 pixels inside each screen edge.
			if(v3Result.x>0.1f && v3Result.x<Screen.width-0.1f &&
			   v3Result.y>0.1f && v3Result.y<Screen.height-0.1f) {
				tanksTrans[ivisible] = UIManager.UIManagerScript.npcTanks.GetChild(i) ;
				ivisible ++ ;
			}
			
		}
		
		
		
		int planeCount = UIManager.UIManagerScript.npcPlanes.childCount ;
		Transform []planesTrans = new Transform[planeCount] ;
		int iPlaneVisible =0 ;
		for(int i=0 ; i<planeCount ; i++) {
			Vector3 s_v3Result = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(UIManager.UIManagerScript.npcPlanes.GetChild(i).position) ;
			if(s_v3Result.x>0.1f && s_v3Result.x<Screen.width-0.1f &&
			   s_v3Result.y>0.1f && s_v3Result.y<Screen.height-0.1f) {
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
			// As in PCBullet02, a plane is targeted through its first child transform.
			target = planesTrans[Random.Range(0,iPlaneVisible)].GetChild(0) ;
			
		}else if(ivisible != 0) {
			target = tanksTrans[Random.Range(0,ivisible)] ;
			
		}else if(target == null) {
			for(var i=0 ; i<UIManager.npcBoss.Length ; i++) {
				if(UIManager.npcBoss[i]) {
					// The first boss in npcBoss that is on layer 8 becomes the target.
					if(UIManager.npcBoss[i].gameObject.layer == 8) {
						target = UIManager.npcBoss[i] ;
						Invoke("GoToTarget",0f) ;
						// Returning avoids a second GoToTarget from the call below.
						return ;
					}

				}
			}
		}
		// The zero-delay Invoke still defers the launch to the next time Unity processes invokes
		// rather than launching immediately.
		Invoke("GoToTarget",0f) ;

		
		
		
	}
	void GoToTarget () {
		smorkObj.SetActive(true);
		// startMove is set before the target check, so the shot launches even when the target is
		// dropped below.
		startMove = true ;
		if(target != null) {
			if(target.gameObject.layer != 8) {
				target = null ;
				// If the target has left layer 8, the shot keeps whatever rotation it spawned
				// with, pitch included.
				return ;
			}
			Ray ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position,
			                  target.position-UIManager.UIManagerScript.gameCameraTrans.position) ;
			float angle = Vector3.Angle(ray.direction,Vector3.down) ;
			// The aim point is on the camera's sight line to the target, 40 units below camera
			// height. Example: 45 degrees from down gives 40/0.707, about 56.6 units along the
			// ray.
			Vector3 v3NewPoint = ray.GetPoint(40/Mathf.Cos(angle/180*Mathf.PI)) ;
			Quaternion q4Angle = Quaternion.LookRotation(v3NewPoint - thisTrans.position);
		
			// The heading is set once here and never corrected during flight.
			thisTrans.rotation = q4Angle ;
			
			
			
		}else{
			thisTrans.eulerAngles = new Vector3(0.0f,thisTrans.eulerAngles.y,0.0f) ;
		}
	}
	void LateUpdate () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {	
			if(!startMove) {
				if(stopPos) {
					thisTrans.position = stopPos.position ;
				}else{
					DestroyThis() ;
				}
				
			}else {
				rayTest() ;
				
				t += Time.deltaTime ;
				// At 280 units per second over 0.3 seconds, the shot reaches about 84 units.
				thisTrans.Translate(Vector3.forward*Time.deltaTime*280) ;
				if(t>0.3f) {
					DestroyThis() ;
				}
			}
		}
	}
	void rayTest () {
		if(Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,thisTrans.position-UIManager.UIManagerScript.gameCameraTrans.position,out hit,230,layer)) {
			UIManager.AddCombo() ;
			if(BulletHitParticle != null && UIManager.GameQuality == 1) {
				Instantiate(BulletHitParticle,thisTrans.position,Quaternion.identity) ;
			}
			
			if(PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel < 4) {
				// The hit sound plays only while the current plane's fireLevel is below 4, through
				// the instance stored by KV_Audio.Start.
				KV_Audio.KV_AudioClass.BulletAudioPlay() ;
			}
			hit.transform.SendMessage("ApplyDamage",curDamage) ;
			ObjectBuffer.DestroyBufferObject(gameObject) ;
		}
	}
	void DestroyThis () {
		ObjectBuffer.DestroyBufferObject(gameObject) ;
	}
}
