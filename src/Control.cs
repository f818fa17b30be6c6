using UnityEngine;


/// <summary>
/// 总的background  滚动脚本
/// </summary>
public class Control : MonoBehaviour {

	

	/// <summary>
	/// Last instance to run Awake; GeomorphicCycle reaches this speed through UIManager.
	/// </summary>
	public static Control ControlScript;

	

	public float moveSpeed = 3;

	

	private float ShakeDistance;

	

	private Transform thisTransform;

	

	

	//Awake在脚本实例被载入的时候调用。 Awake is used to initialize any variables or game states before the game starts. Awake is called only once during the lifetime of the script instance. 在对象的生命周期里，Awake只被调用一次; Awake is useful for initializing your singleton

	void Awake()

	{

		//得到脚本本身

		ControlScript = this;

		//得到物体本身的transform

		thisTransform = transform;

	}

	



	//Update等价LateUpdate，但是区别是: LateUpdate 在帧的末端调用，也就是说，LateUpdate在Update之后调用，这样，背景移动，更新是在飞机移动之后进行

	void LateUpdate () {

		

		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.SelectLevels)

		{

			thisTransform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.World);


		}

		else if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)

		{

			thisTransform.Translate(Vector3.forward * moveSpeed * Time.deltaTime, Space.World);



			//判断当前的爆炸后的相机是否处于稳定状态

			if(PCManager.PCManagerScript.pcState == PCManager.PCSTATE.shoot)

			{

				//得到player的screen坐标

				Vector3 position = Camera.main.WorldToScreenPoint(PCManager.PCManagerScript.pcObj.position);

				

				// Camera follow: a player in the left quarter of the screen pulls the background
				// left at 15 units per second, clamped by ShakeDistance.
				if(position.x<Screen.width * 0.25f && ShakeDistance > -5)

				{

					// ShakeDistance tracks the total sideways drift, staying roughly within -5 to
					// 5 (it can overshoot by one frame's step).
					ShakeDistance -= Time.deltaTime * 15;

					

					thisTransform.Translate(-thisTransform.right.normalized * 15 * Time.deltaTime, Space.World);

					

				}

				

				// Right-quarter mirror of the left case.
				if(position.x>Screen.width *0.75f && ShakeDistance < 5)

				{

					ShakeDistance += Time.deltaTime * 15;

					

					thisTransform.Translate(thisTransform.right.normalized * 15 * Time.deltaTime, Space.World);

					

				}

			}
		}
	}
}
