/*
 * Destroys aircraft that enter this trigger. A collider named Boss or tagged NpcPlaneTag has its
 * parent object destroyed, after a particle effect is spawned if that prefab is set and
 * GameQuality is 1. The boss effect is placed where the camera-to-boss ray is 10 units below the
 * camera.
 */
using UnityEngine;


/// <summary>
///山体对象 摧毁behavior script
/// </summary>
public class TerrainCollision : MonoBehaviour {

	public GameObject destroyParticle;



	public GameObject destroyParticle1;



	private Transform thisTransform;



	private Ray ray;

	private float a;

	private float h;
	

	// Use this for initialization

	void Start () {

		

		thisTransform = transform;

	

	}

	

	

	public void OnTriggerEnter(Collider other)

	{

		if(other.name == "Boss" )

		{

			if(destroyParticle1 && UIManager.GameQuality == 1)

			{

				Instantiate(destroyParticle1, CountTarget(other.transform) ,Quaternion.identity);
			}

			Destroy(other.gameObject.transform.parent.gameObject );

		}

		else if(other.tag == "NpcPlaneTag")

		{

			if(destroyParticle && UIManager.GameQuality == 1)

			{

				Instantiate(destroyParticle, other.transform.position ,Quaternion.identity);

			}

			Destroy(other.transform.parent.gameObject);

		}

			

	}

	

	void Update () {



		thisTransform.position += Vector3.up * 0;

	}



    /// <summary>
	/// (SELF DEFINED) 计算射线应该撞不同方向飞机的时候的撞击点。
    /// </summary>
    /// <param name="tra">Tra.</param>
	public Vector3 CountTarget(Transform tra)

	{
		ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position , tra.position-UIManager.UIManagerScript.gameCameraTrans.position);

		a = Vector3.Angle(ray.direction,-Vector3.up);

		h = 10f;

		// The angle from straight down sets how far along the ray it drops 10 units: at 60
		// degrees, 10 / cos 60° = 20.
		return ray.GetPoint(h/Mathf.Cos(a/180*3.1415926f));
	}
}
