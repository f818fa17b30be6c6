/*
 * Backs away at 9 units per second, a net 3 against the base drift of 6, until it is in the bottom
 * 30% of the screen. It then sets the shared static IsLookAt for two seconds, and afterwards flies
 * forward for good at a net 12.
 */
using UnityEngine;

public class Path07 : PlanePath {

	private float waitTime;
	private bool IsBack;
	private float Speed = 6;

	public override void Update () {
		base.Update ();
		
		if(Camera.main.WorldToScreenPoint(thisTransform.position).y < Screen.height * 0.3f || IsBack)
		{
			waitTime += Time.deltaTime;

			if(waitTime >= 2)
			{
				IsBack = true;

				thisTransform.GetChild(0).rotation = Quaternion.identity;
				thisTransform.Translate( Vector3.forward * Time.deltaTime * (Speed) , Space.World);

			}else
			{
				IsLookAt = true;
			}
		}else{
			thisTransform.Translate( Vector3.back * Time.deltaTime * (Speed + 3) , Space.World);
		}

	}
}
