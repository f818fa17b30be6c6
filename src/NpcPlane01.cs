/*
 * Plane enemy built on NpcPlane's Init, state and damage. Update runs a state machine. "move"
 * handles skill damage, aiming and propellers. "dead" disables the path and flower and picks a
 * crash. Of the two destroy states, one falls until the timer ends and the other removes the
 * plane's parent at once. A detached shadow follows the plane from LateUpdate.
 */
using UnityEngine;

public class NpcPlane01 :NpcPlane {
	
	public Transform shadow;
	public Transform[] axi;
	public GameObject bullet;
	
	[HideInInspector]
	public PlanePath path;
	public bool IsLookAt;

	public bool IsBack;

    public bool canUIShake;
    public int DestroyTime = 15;

	private float g;
	void Start () {
		Init ();
		// Detaching the shadow lets LateUpdate place it 20 units below without it inheriting the
		// plane's transform changes.
		shadow.parent = null;
	}
	
	void LateUpdate () {
		if(shadow)
		{
			shadow.rotation = thisTransform.rotation;
			shadow.position = new Vector3(thisTransform.position.x , thisTransform.position.y - 20f ,  thisTransform.position.z);
		}

	}
	// Update is called once per frame
	void Update () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
		{
			switch(state)
			{
			case "move":
	
				if(PCManager.pcSkill)
					ApplyDamage(100);

				if(IsLookAt)
				{
					// The plane aims and jitters only in the bottom 30% of the main camera's
					// screen. Values 0 and 2 move it left and 1 and 3 move it right, each at 3
					// units per second.
					if(Camera.main.WorldToScreenPoint(transform.position).y < Screen.height * 0.3f)
					{
						GunRotate();
						int ary = Random.Range(0,4);
						if(ary == 0 || ary == 2)
							thisTransform.Translate(Vector3.left * Time.deltaTime * 3 , Space.World);
                        else
							thisTransform.Translate(Vector3.right * Time.deltaTime * 3 , Space.World);
 
					}
				}

				if(IsBack)
				{
					thisTransform.rotation = Quaternion.identity;
				}

				for(int a = 0 ; a < axi.Length; a++)
					axi[a].Rotate(Vector3.forward * Time.deltaTime * 800);

				Move();
				break;
			case "dead":
                path.enabled = false;
                if (flower)
                    flower.enabled = false;
				Destroy(shadow.gameObject);
				
                if (canUIShake)
                {
                    GameRun.game_run.SetCameraOffset();
                }


                // About 30% of deaths fall through Fall and Move. The rest are removed in destroy1
                // on the next frame.
                if (Random.value < 0.3f)
                    state = "destroy";
                else
					state = "destroy1";
				break;
			case "destroy":
				Fall();
				Move();
				break;
			case "destroy1":

				// Removes the parent object, so the plane must have a parent when this state is
				// reached.
				Destroy(thisTransform.parent.gameObject);

				if (shadow)
					Destroy(shadow.gameObject);
				break;
			}
		}
	}

	void Fall()
	{
		// g grows by one per frame up to 10, so the drop speed ramps to 10 units per second over
		// ten frames. Meanwhile the plane rolls 180 degrees per second and drifts forward.
		if(g < 10)
			g+=1;
		
		thisTransform.Translate(-Vector3.up * g * Time.deltaTime ,Space.World);
		thisTransform.Rotate(thisTransform.forward , Time.deltaTime * 180,  Space.World);
		thisTransform.Translate(thisTransform.forward * 10 * Time.deltaTime ,Space.World);
		thisTransform.Rotate(Quaternion.Euler(new Vector3(thisTransform.eulerAngles.x , thisTransform.eulerAngles.y ,0)) * -Vector3.right , Time.deltaTime * -30,  Space.World);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "PCTag")
		{
			// The player takes damage equal to this plane's remaining blood, and the plane takes
			// the same amount.
			PCManager.PCManagerScript.PCApplyDamage(maxBlood);
			ApplyDamage(maxBlood);
		}

	}


	void Move()
	{
		// Move is called from both "move" and "destroy", so the timer keeps running while the
		// plane falls.
		t += Time.deltaTime;
		// After DestroyTime seconds (15 by default) a plane still flying or falling is removed.
		if(t > DestroyTime)
		{
			state = "destroy1"; 
		}
	}
}
