/*
 * Spawns either an NpcTank (createType 1) or an NpcBattery (createType 2) once its screen y falls
 * below screenPos of the screen height, polled every second after one second. Both paths wire the
 * inspector-set flower to the new unit's bullet and bulletPos, parent the flower under the unit,
 * and parent the unit under npcTanks. The spawner then destroys itself.
 */
using UnityEngine;

public class CreateTank : MonoBehaviour {

	public Transform prefab;

	public float moveSpeed;

	public float screenPos;

	public FlowerAttribute flower;

	public Transform[] movePos;
	
	public int createType;

	private Vector3[] pos;

	private Transform thisTransform;

    public bool isLookPC = true;
    public float thisAngle = 150;

	// Use this for initialization
	void Start () {

		thisTransform = transform;
		// Only the tank path uses waypoints, so they are captured for createType 1 alone.
		if(createType == 1)
		{
			pos = new Vector3[movePos.Length];

			for(int a = 0 ; a < pos.Length ; a++)
			{
				pos[a] = movePos[a].position;
			}
		}

		InvokeRepeating("CheckPos",1,1);
	}



	void CheckPos()
	{
		if(UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y < Screen.height * screenPos)
		{
			// Any other createType spawns nothing but still destroys the spawner.
			if(createType == 1)
				TankCreate();
			else if(createType == 2)
				BatteryCreate();

			Destroy(gameObject);
		}
	}


	void TankCreate()
	{
		Transform tank = (Transform)Instantiate(prefab , thisTransform.position , thisTransform.rotation);

		NpcTank tankScript = tank.GetComponent<NpcTank>();

		tankScript.InitValue(pos , moveSpeed);

		flower.transform.parent = tank;

		flower.bullet = tankScript.bullet;

		flower.bulletPos = tankScript.bulletPos;

		tankScript.flower = flower;

		tank.parent = UIManager.UIManagerScript.npcTanks;
	}

	void BatteryCreate()
	{
		Transform tank = (Transform)Instantiate(prefab , thisTransform.position , thisTransform.rotation);

		NpcBattery tankScript = tank.GetComponent<NpcBattery>();

        tankScript.isLookPC = isLookPC;
        tankScript.thisAngle = thisAngle;
		flower.transform.parent = tank;

		flower.bullet = tankScript.bullet;

		flower.bulletPos = tankScript.bulletPos;

		tankScript.flower = flower;

		tank.parent = UIManager.UIManagerScript.npcTanks;
	}


	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "TriggerEnter")
		{
			enabled = true;
		}
	}
}
