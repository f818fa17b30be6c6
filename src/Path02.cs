/*
 * Flies forward at moveSpeed. Between rotateTime and endTime (3 to 7 seconds by default) it rolls
 * and turns left, with pitch reset to zero each frame so the turn stays level.
 */
using UnityEngine;

public class Path02 : PlanePath {

	public float ZRotateSpeed = 10 ;
	public float YRotateSpeed = 55;
	
	public float rotateTime = 3f;
	public float endTime = 7f;
	
	public override void Update () {
		base.Update ();
		thisTransform.Translate(thisTransform.forward * Time.deltaTime * moveSpeed, Space.World);
		if(t > endTime)
		{
			return;
		}
		if(t > rotateTime)
		{
			thisTransform.Rotate(thisTransform.forward * Time.deltaTime * ZRotateSpeed , Space.World);
			thisTransform.Rotate(-thisTransform.up * Time.deltaTime * YRotateSpeed , Space.World);
			thisTransform.eulerAngles = new Vector3(0,thisTransform.eulerAngles.y,thisTransform.eulerAngles.z);
		}
	}
}
