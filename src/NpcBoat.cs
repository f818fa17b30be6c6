/*
 * Boat enemy with several destructible parts in attackObj, driven by a string state machine while
 * the game is running. In "move" it follows the waypoints from CreateBoat and animates or aims
 * parts by type. It passes to "dead" once every attackObj is on layer 0. "dead" scores the kill
 * once and moves to "waitdestroy", which no case handles, so the boat stays until a TriggerExit
 * collider sets "destroy". Screen counting is guarded by inScreen.
 */
using UnityEngine;

public class NpcBoat : MonoBehaviour {
	public int id;
	[HideInInspector]
	public float moveSpeed;

	[HideInInspector]
	public FlowerAttribute[] flower;

	public GameObject[] attackObj;
	public BoatCollision[] boatCollision;

	public Transform[] axi;
	public int type;
	[HideInInspector]
	public Vector3[] movePos = new Vector3[0];
	protected string state;

	private int movePosIndex;
	
	public Animation[] anima;

	public GameObject reward;

	private bool waitDestroy;

	protected Transform thisTransform;

	private bool inScreen;


	// Use this for initialization
	void Start () {
		thisTransform = transform;
		if(type == 5)
		{
			anima[0].Play("Rotate01");
			anima[1].Play("Rotate02");
		}

		// Type 0 pairs each BoatCollision with the flower at the same index, so flower needs at
		// least as many entries as boatCollision.
		if(type == 0)
		{
			for(int a = 0 ;  a < boatCollision.Length ; a++)
			{
				boatCollision[a].flower = flower[a];
				boatCollision[a].flower.bulletPos = boatCollision[a].bulletPos;
				boatCollision[a].flower.enabled = true;
			}
		}

		InvokeRepeating("CheckInScreen" , 1 , 0.5f);
		state = "move";
	}
	
	public void OnDestroy()
	{
		if(inScreen)
		{
			inScreen = false;
			UIManager.ScreenNpcNum --;
		}
	}
	
	void CheckInScreen()
	{
		Vector3 thisScreenPos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
		if(thisScreenPos.x > 0 && thisScreenPos.x < Screen.width && thisScreenPos.y > 0 && thisScreenPos.y < Screen.height)
		{
			inScreen = true;
			UIManager.ScreenNpcNum ++;
			CancelInvoke("CheckInScreen");
			// After the first sighting only exit checks run, so the boat is counted at most once.
			InvokeRepeating("CheckOutScreen" , 1 , 0.5f);
		}
	}
	
	void CheckOutScreen()
	{
		if(inScreen)
		{
			Vector3 thisScreenPos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
			if(thisScreenPos.x < 0 || thisScreenPos.x > Screen.width || thisScreenPos.y < 0 || thisScreenPos.y > Screen.height)
			{
				UIManager.ScreenNpcNum --;
				inScreen = false;
			}
		}
		if(!inScreen)
		{
			CancelInvoke("CheckOutScreen");
		}
	}
	
	void Update () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
			switch(state)
			{
			case "move":
				Move();

				if(type == 3)
				{
					// Parts turn only while on layer 8. The turntable on axi[0] spins 80 degrees
					// per second while attackObj[1] is on layer 8, and axi[1] tracks the player
					// while attackObj[2] is.
					if(attackObj[1].layer == 8)
					{
						axi[0].Rotate(Time.deltaTime * 80 * Vector3.up);
					}

					if(attackObj[2].layer == 8)
					{
						GunRotate(axi[1]);
					}
				}else if(type == 5)
				{
					if(attackObj[2].layer == 8)
					{
						axi[0].Rotate(Time.deltaTime * 80 * Vector3.up);
					}
					
					// axi[1] spins the opposite way. Each animation plays only while its matching
					// attackObj stays on layer 8.
					if(attackObj[3].layer == 8)
					{
						axi[1].Rotate(-Time.deltaTime * 80 * Vector3.up);
					}
				
					if(attackObj[0].layer != 8)
					{
						anima[0].Stop();
					}else if(!anima[0].isPlaying)
					{
						anima[0].Play("Rotate01");
					}
					
					if(attackObj[1].layer != 8)
					{
						anima[1].Stop();
					}else if(!anima[1].isPlaying)
					{
						anima[1].Play("Rotate02");
					}
				}

				// The return leaves Update while any part is not on layer 0, so "dead" is reached
				// only when all parts are.
				for(int a = 0 ; a < attackObj.Length ; a++)
				{
					if(attackObj[a].layer != 0)
						return;
				}
				state = "dead";
				break;
			case "dead":
				if(inScreen)
				{
					inScreen = false;
					UIManager.ScreenNpcNum --;
				}
				// This runs in a single frame because state becomes "waitdestroy" at the end, so
				// the 30 points are given once.
				UIManager.AddEnemy(id);
				UIManager.AddScore(30);
				waitDestroy = true;
				transform.parent = null;
				if(type == 5)
				{
					anima[0].Stop();
					anima[1].Stop();
				}
				
				// The reward spawns at the Perspective point on the camera ray through the boat.
				if(reward)
					Instantiate(reward , Perspective(thisTransform.position) , Quaternion.identity);
				
				state = "waitdestroy";
				break;
			case "destroy":
				Destroy(gameObject);
				break;
			}

		}
	}

	public void GunRotate(Transform axi)
	{
		if(PCManager.PCManagerScript.pcState != PCManager.PCSTATE.death && PCManager.PCManagerScript.pcObj != null)
		{

			Quaternion relativePos = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - Perspective(axi.position));
			axi.rotation = Quaternion.Slerp(axi.rotation , Quaternion.Euler(0,relativePos.eulerAngles.y,0) , Time.deltaTime * 5);	
		}
	}

	Ray ray;
	float a;

	public Vector3 Perspective(Vector3 targetPos)
	{
		ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position , targetPos - UIManager.UIManagerScript.gameCameraTrans.position);
		a = Vector3.Angle(ray.direction,Vector3.down);
		return ray.GetPoint(UIManager.h / Mathf.Cos (a / 180 * 3.1415926f));
	}



	void Move()
	{
		if(movePosIndex < movePos.Length)
		{
			thisTransform.Translate(thisTransform.forward * Time.deltaTime * moveSpeed, Space.World);
			angle = Quaternion.LookRotation(movePos[movePosIndex] - thisTransform.position);

			// Turns toward the current waypoint at five times the frame time while always moving
			// along its current forward, so it curves onto each waypoint.
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation , angle , Time.deltaTime * 5);

			// A waypoint counts as reached within moveSpeed units, for example within 5 units at
			// speed 5. After the last one Move does nothing and the boat stops.
			if(Vector3.Distance(thisTransform.position , movePos[movePosIndex]) < moveSpeed)
			{
				movePosIndex ++;
				waitDestroy = true;
			}
		}
	}
	
	private Quaternion angle;
	
	void OnTriggerEnter(Collider other)
	{
		// Sets destroy from any state, and the next GameRun frame removes the object.
		if(other.tag == "TriggerExit")
		{
			state = "destroy";
		}
	}
}
