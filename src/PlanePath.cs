using UnityEngine;

/// <summary>
/// Base path. Subclasses must call base.Update, which drifts the plane forward at 6 units per
/// second and advances t.
/// </summary>
public class PlanePath : MonoBehaviour {
	public  static bool IsLookAt;

	public float moveSpeed = 15;

	protected float t;

	protected Transform thisTransform;
	// Use this for initialization
	public void Start () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		thisTransform.Translate(Time.deltaTime * 6 * Vector3.forward , Space.World);
		t += Time.deltaTime;
	}
}
