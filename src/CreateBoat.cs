/*
 * Spawner that checks once per second, after a one second delay, whether its point on the game
 * camera's screen has dropped below screenPos of the screen height. For example, 0.8 on a 1000
 * pixel screen means below 800. It then instantiates an NpcBoat, hands it speed, waypoints and
 * flowers, and destroys itself.
 */
using UnityEngine;

public class CreateBoat : MonoBehaviour {
	
	public Transform prefab;
	
	public float moveSpeed;
	
	public float screenPos;
	
	public FlowerAttribute[] flower;
	
	public Transform[] movePos;
	
	private Vector3[] pos;
	
	private Transform thisTransform;
	
	void Start () {
		
		thisTransform = transform;
		
		// Waypoints are copied as world positions here, so later movement of the movePos
		// transforms has no effect on the spawned boat.
		pos = new Vector3[movePos.Length];
		
		for(int a = 0 ; a < pos.Length ; a++)
		{
			pos[a] = movePos[a].position;
		}
		
		
		InvokeRepeating("CheckPos",1,1);
	}
	
	
	
	void CheckPos()
	{
		if(UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y < Screen.height * screenPos)
		{
			BoatCreate();
			Destroy(gameObject);
		}
	}
	
	
	void BoatCreate()
	{
		Transform boat = (Transform)Instantiate(prefab , thisTransform.position , thisTransform.rotation);
		
		NpcBoat boatScript = boat.GetComponent<NpcBoat>();
		
		boatScript.moveSpeed = moveSpeed;
		
		boatScript.movePos = pos;
		
		boatScript.flower = flower;
		
		for(int a = 0 ; a < flower.Length ; a++)
		{
			flower[a].transform.parent = boat;
		}
		
		boat.parent = UIManager.UIManagerScript.npcTanks;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "TriggerEnter")
		{
			enabled = true;
		}
	}
}
