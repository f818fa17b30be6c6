/*
 * Flies and rolls until waitTime, then its roll swings between -25 and 25 degrees through
 * PingPong. Because a starts at 25, the swing begins at 0. Two seconds later it also flies at
 * moveSpeed + 8.
 */
using UnityEngine;

public class Path05 : PlanePath {
	public float waitTime= 6.3f;
	public float rotateSpeed;
	
	private float a = 25;
	
	public override void Update () {
		base.Update();
		if(t < waitTime)
		{
			thisTransform.Translate(thisTransform.forward * Time.deltaTime * moveSpeed, Space.World);
			thisTransform.Rotate(thisTransform.forward * Time.deltaTime * rotateSpeed , Space.World);
		}else
		{
			a += Time.deltaTime * 15;
			thisTransform.rotation = Quaternion.Euler(thisTransform.eulerAngles.x , thisTransform.eulerAngles.y , Mathf.PingPong (a, 50) - 25);
		}
		
		if(t > waitTime + 2)
		{
			thisTransform.Translate(thisTransform.forward * Time.deltaTime * (moveSpeed+8), Space.World);
			thisTransform.Rotate(thisTransform.forward * Time.deltaTime * rotateSpeed , Space.World);
		}
	}
}
