/*
 * Moves backward at PlaneSpeed against the base forward drift of 6.
 */
using UnityEngine;

public class Path08 : PlanePath {

	public int PlaneSpeed;
	public override void Update () {
		base.Update ();
        thisTransform.Translate(Vector3.back * Time.deltaTime * PlaneSpeed, Space.World);
	}
}
