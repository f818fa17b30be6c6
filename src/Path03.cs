/*
 * Flies forward, then pitches for 3.6 seconds after rotateTime. At the default -100 degrees per
 * second that is a 360 degree loop.
 */
using UnityEngine;

public class Path03 : PlanePath {

	
	public float XRotateSpeed = -100f;
	
	public float rotateTime = 4f;
	
	
	public override void Update () {
		base.Update ();
		thisTransform.Translate(thisTransform.forward * Time.deltaTime * moveSpeed, Space.World);
		if(t > rotateTime && t < rotateTime + 3.6f)
			thisTransform.Rotate(thisTransform.right * Time.deltaTime * XRotateSpeed , Space.World);
	}
}
