/*
 * Drives a splitting bullet. It moves forward at speed while the game runs. After a short
 * time-derived delay, or as soon as it covers an enemy on screen, it spawns three copies of bullet
 * at yaw -30, 0 and +30 degrees and returns itself to the pool.
 */
using UnityEngine;

public class PCBullet03 : MonoBehaviour {
	
	public GameObject bullet ;
	
	public float speed ;
	public int damage ;
	public float splitTime ;
	private int curDamage ;
	protected Transform thisTrans ;
	
	private RaycastHit hit ;
	
	private LayerMask layer ;
	
	void Start () {
		thisTrans = transform ;
		
		layer = 1 << LayerMask.NameToLayer("Enemy");
		
		float pcfireatt = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt/10f ;
		curDamage = (int)(damage + pcfireatt*damage) ;
		// As in the other bullets, 2 is subtracted after scaling by fireAtt, with a floor of 1.
		curDamage = curDamage -2 ;
		if(curDamage <= 0) {
			curDamage = 1 ;
		}
	}
	
	void OnEnable () {
		// This replaces the inspector value with a delay from 0 to just under 1 second. Example:
		// Time.time 12.34 gives 123.4 % 10 = 3.4, so 0.34 seconds.
		splitTime = Time.time*10%10/10 ;
		Invoke("Split",splitTime) ;
	}
	void OnDisable () {
		// Cancelling here keeps a pooled copy from splitting again after it has already been
		// returned.
		CancelInvoke("Split") ;
	}
	
	void Update () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
			thisTrans.Translate(Vector3.forward*Time.deltaTime*speed) ;
			rayTest() ;
		}
	}
	void rayTest () {
		if(Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,thisTrans.position-UIManager.UIManagerScript.gameCameraTrans.position,out hit,230,layer)) {
			// Split runs first and returns this bullet to the pool; combo and damage are still
			// applied in the same call.
			Split() ;
			UIManager.AddCombo() ;
			hit.transform.SendMessage("ApplyDamage",curDamage) ;
		}
	}
	void Split () {
		ObjectBuffer.InstantiateObject(bullet,thisTrans.position,Quaternion.Euler(0.0f,thisTrans.eulerAngles.y,
			                                                                      0.0f)) ;
		ObjectBuffer.InstantiateObject(bullet,thisTrans.position,Quaternion.Euler(0.0f,thisTrans.eulerAngles.y-30.0f,
			                                                                      0.0f)) ;
		ObjectBuffer.InstantiateObject(bullet,thisTrans.position,Quaternion.Euler(0.0f,thisTrans.eulerAngles.y+30.0f,
			                                                                      0.0f)) ;
		ObjectBuffer.DestroyBufferObject(gameObject) ;
	}
	
}
