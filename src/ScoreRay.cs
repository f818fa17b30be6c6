using UnityEngine;






/// <summary>
/// Score marker that pays 300 points and spawns a hit effect plus a floating text label once the
/// player is seen from the game camera through it, then removes itself.
/// </summary>
public class ScoreRay : MonoBehaviour

{

	public Transform textEffect;

	

	public AudioClip Audio;

	

	public GameObject Effect;

	

	

	

	

	

	private Transform thisTransform;

	

	private RaycastHit hit;//记录射线碰到的物体

	

	private LayerMask layer;//用于选择层级

	

	

	

	//在游戏的安装阶段被调用，以便对象可以对自己进行初始化。 ---An Awake can examine the dependent components within its own game object (that is, within itself) and initialize variables.---

	void Awake()

	{



		thisTransform = transform;//物体本身的transform

		

		// Bit mask for the "player" layer only, so the raycast ignores every other layer.
		layer = 1 << LayerMask.NameToLayer("player");//得到图层

	}

	

	//Use this for initialization

	void Start () {



		

	}

	

	// Update is called once per frame

	void Update () {

		// Markers only pay out while the game is running; in menus they stay in place.
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)

		{

			rayScore();
		}


	}

	

	void rayScore()

	{



		//发射射线  1,射线起点  2，射线方向 3，碰撞信息6，距离 7，碰撞的层  -- 经过UIMangager动态设置相机的位置，使之与背景图片大体一致。

		if (Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position, thisTransform.position-UIManager.UIManagerScript.gameCameraTrans.position, out hit, 230, layer))

		{



			// Projects the marker from the game camera into screen space and back out through the
			// UI camera, so the text label lands over the marker on screen.
			Vector3 posA = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position); // 本身和ui的转换只是xy坐标上的转换

			Vector3 posB = UIManager.UIManagerScript.uiCamera.ScreenToWorldPoint(posA); // ui上的xy坐标转换成本身的xy坐标。z坐标为10;

			Instantiate(Effect, transform.position + new Vector3(0, 1, 0), Quaternion.Euler(new Vector3(270, 0, 0)));



			Transform a = (Transform)Instantiate(textEffect);

			a.parent = UIManager.UIManagerScript.texEffectsParent;

			// Only x and y are taken from the UI conversion; z is forced to 0 to keep the label on
			// the UI plane.
			a.position = new Vector3(posB.x, posB.y, 0f);

			UIManager.AddScore(300);

			// Destroying the marker right away stops the ray from paying out again on the next
			// frame.
			Destroy(gameObject);

		}

		


		

	}

	

	

}
