using UnityEngine;




public class Move : MonoBehaviour {

	



	/// <summary>
	/// Scrolls this object forward alone, separate from Control's background speed.
	/// </summary>
	public float moveSpeed;

	

	private Transform thisTransform;//物体本身的transform

	

	// Use this for initialization

	void Start () {

		

		thisTransform = transform;

		

	}
	
	// Update is called once per frame

	void LateUpdate () {

		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)

		{
			thisTransform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.World);

		
		}

	}

}
