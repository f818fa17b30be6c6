/*
 * Steers sideways toward x = 0 at 15 units per second from the side chosen by right. It descends
 * while above y 68 and edges forward until 35 units ahead of the control point. Roll swings
 * between -15 and 15 degrees, starting at 0. After 30 seconds it flies off forward at 20.
 */
using UnityEngine;

public class Path06 : PlanePath {
	

	public bool right = true;
	
	private float a = 15;
	public override void Update () {
		base.Update();
		
		a += Time.deltaTime * 8;
		
		if(right)
		{
			if(thisTransform.position.x > 0)
				thisTransform.Translate(Vector3.left * Time.deltaTime * 15 , Space.World);
		}else
		{
			if(thisTransform.position.x < 0)
				thisTransform.Translate(Vector3.right * Time.deltaTime * 15 , Space.World);
		}
		
		if(thisTransform.position.y > 68)
		{
			thisTransform.Translate(Vector3.down * Time.deltaTime * 5 , Space.World);
		}
		if(thisTransform.position.z < UIManager.UIManagerScript.control.position.z + 35)
		{
			thisTransform.Translate(Vector3.forward * Time.deltaTime * 3 , Space.World);
		}
		thisTransform.rotation = Quaternion.Euler(thisTransform.eulerAngles.x , thisTransform.eulerAngles.y , Mathf.PingPong (a, 30) - 15);


		if(t > 30)
		{
			thisTransform.Translate(thisTransform.forward * Time.deltaTime * 20 , Space.World);
		}

	}
}
