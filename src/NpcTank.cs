/*
 * Drives an enemy tank along a waypoint path given by InitValue, steering toward each point in
 * turn. It acts only while the UI is in the GameRun state, and in the "move" state it also aims
 * its gun. The "dead" and "destroy" states remove the smoke object and the tank itself. Touching a
 * trigger tagged "TriggerExit" switches it to "destroy".
 */
using UnityEngine;

public class NpcTank : Npc
{
	private int movePosIndex;
	private bool waitDestroy;
	private Quaternion angle;
	private Vector3[] movePos = new Vector3[0];
	
	private void Start()
	{
		Init();
	}
	
	/// <summary>
	/// Until this is called, movePos is empty, so Move does nothing and the tank stays in place.
	/// </summary>
	public void InitValue(Vector3[] MovePos, float Speed)
	{
		movePos = MovePos;
		moveSpeed = Speed;
	}
	
	private void Update()
	{
        if (UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun)
            return;
        
		switch(state)
		{
		case "move":
			Move();
			GunRotate();
			if(PCManager.pcSkill)
			{
				// This is applied every frame for as long as PCManager.pcSkill stays true.
				ApplyDamage(100);
			}
			break;
		case "dead":
			if(flower != null)
				flower.enabled = false;
			if(smokeObj)
			{
				Destroy(smokeObj);
			}
			Destroy(gameObject);
			break;
		case "destroy":
			if(smokeObj)
			{
				Destroy(smokeObj);
			}
			Destroy(gameObject);
			break;
		}
	}
	
	private void Move()
	{
		if(movePosIndex < movePos.Length)
		{
			// The tank moves along its current heading and then turns toward the waypoint at a
			// rate of 5 times deltaTime, so its path curves rather than snapping to the point.
			thisTransform.Translate(thisTransform.forward * Time.deltaTime * moveSpeed, Space.World);
			angle = Quaternion.LookRotation(movePos[movePosIndex] - thisTransform.position);
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, angle, Time.deltaTime * 5f);
			// The arrival radius equals moveSpeed in world units. For example, at speed 10 any
			// distance under 10 counts as reached. Past the last point the tank stops moving.
			if(Vector3.Distance(thisTransform.position, movePos[movePosIndex]) < moveSpeed)
			{
				movePosIndex ++;
				if(!waitDestroy)
					waitDestroy = true;
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "TriggerExit")
		{
			state = "destroy";
		}
	}
}
