/*
 * Speeds up by 5 and pitches and rolls for 1.3 seconds after rotateTime, about 260 degrees of
 * pitch at -200 per second. It then eases to a level heading of YAngle. Speed changes apply on the
 * next frame, since the translate comes first.
 */
using UnityEngine;

public class Path04 : PlanePath {

	public float XRotateSpeed = -200f;
	public float ZRotateSpeed = 80f;
	public float rotateTime = 6.3f;

	public float YAngle = 190;

	private float curMoveSpeed;
	public override void Update () {
		base.Update ();
		thisTransform.Translate(thisTransform.forward * Time.deltaTime * curMoveSpeed, Space.World);
		if(t > rotateTime && t < rotateTime + 1.3f)
		{
			curMoveSpeed = moveSpeed + 5;
			thisTransform.Rotate(thisTransform.right * Time.deltaTime * XRotateSpeed , Space.World);
			thisTransform.Rotate(-thisTransform.forward * Time.deltaTime * ZRotateSpeed , Space.World);
		}else if(t > rotateTime + 1.3f)
		{
			curMoveSpeed = moveSpeed;
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation , Quaternion.Euler(new Vector3(0,YAngle,0)) , Time.deltaTime * 4);	
		}else
			curMoveSpeed = moveSpeed;

	}
}
