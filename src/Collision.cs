/*
 * Tells the parent TriggerEnter on one tagged trigger; destroys itself on the other.
 */
using UnityEngine;




public class Collision : MonoBehaviour {

	void OnTriggerEnter(Collider other)

	{

		if(other.tag == "TriggerEnter")

		{

			transform.parent.SendMessage("TriggerEnter");

		}

		if(other.tag == "TriggerExit")

		{

			Destroy(this.gameObject);

		}

	}

}
