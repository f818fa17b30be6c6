/*
 * Base enemy behaviour: health with a hit flash, a one-time death sequence, on-screen counting and
 * turret aiming. Init must run before damage or screen checks, since it caches thisTransform,
 * scales blood, sets state to "move" and starts CheckInScreen. UIManager.ScreenNpcNum is raised
 * once when the enemy first appears. It is lowered at most once, by leaving the screen, dying or
 * being destroyed, with inScreen guarding each decrement.
 */
using UnityEngine;
using System.Collections;

public class Npc : MonoBehaviour {
	
	public GameObject bullet;
	public int id;
	public Transform gunAxis;
	protected float moveSpeed;		
	protected string state;			
	public int maxBlood;
	protected Transform thisTransform;
	public Transform[] bulletPos;
	[HideInInspector]
	public FlowerAttribute flower;

	public MeshRenderer[] myRender;	//模型网架
	public Material[] mat;//颜色
	private bool isFlash;
	
	public GameObject explosion;
	public Transform explosionPos;
	
	public GameObject smoke;
	protected GameObject smokeObj;
	
	public GameObject reward;

	private bool inScreen;
	
	public void Init()
	{
		maxBlood *= UIManager.gameFacilityValue;
		if(!thisTransform)
			thisTransform = transform;
		
		if(flower)
			flower.enabled = true; // 若花不为null，True启用
		
		state = "move";
		
		if(!explosionPos)
			explosionPos = thisTransform;
		
		// Polling starts after one second and repeats every half second.
		InvokeRepeating("CheckInScreen" , 1 , 0.5f);
	}
	
	public void OnDestroy()
	{
		if(inScreen)
		{
			inScreen = false;
			UIManager.ScreenNpcNum --;
		}
	}
	
	void CheckInScreen()
	{
		Vector3 thisScreenPos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
		if(thisScreenPos.x > 0 && thisScreenPos.x < Screen.width && thisScreenPos.y > 0 && thisScreenPos.y < Screen.height)
		{
			inScreen = true;
			UIManager.ScreenNpcNum ++;
			// Once the enemy is counted, polling switches to exit checks. An enemy that leaves is
			// not counted again, since neither check restarts.
			CancelInvoke("CheckInScreen");
			InvokeRepeating("CheckOutScreen" , 1 , 0.5f);
		}
	}
	
	void CheckOutScreen()
	{
		if(inScreen)
		{
			Vector3 thisScreenPos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
			if(thisScreenPos.x < 0 || thisScreenPos.x > Screen.width || thisScreenPos.y < 0 || thisScreenPos.y > Screen.height)
			{
				UIManager.ScreenNpcNum --;
				inScreen = false;
			}
		}
		if(!inScreen)
		{
			CancelInvoke("CheckOutScreen");
		}
		
	}
	// 被攻击
	public void ApplyDamage(int damage)
	{
		if(maxBlood > 0) // 身体血量为正，则为受伤
		{
			Flash();
			maxBlood -= damage; // 减少血量
		}
		
		if(maxBlood <= 0) // 血量为负，则挂掉了
		{
			// Layer 0 is set at the end of this branch, so later hits on a dead enemy return here.
			// A missing thisTransform means Init never ran.
			if(thisTransform)
			{
				if(thisTransform.gameObject.layer == 0)
					return;
			}else
				return;

			UIManager.AddEnemy(id);
			StopCoroutine("FlashChange");
			if(explosion)
				Instantiate(explosion , explosionPos.position , Quaternion.identity); // 渲染爆炸，爆炸点的位置，不改变角度
			if(reward)
			{
				// Ids 2 and 3 drop the reward four units above the enemy. Others drop it at the
				// Perspective point on the camera ray through the enemy.
				if(id == 2 || id == 3)
					Instantiate(reward , thisTransform.position + new Vector3(0,4,0) , Quaternion.identity);
				else
					Instantiate(reward , Perspective(thisTransform.position) , Quaternion.identity);
			}
			if(smoke && smokeObj == null)
				smokeObj = (GameObject)Instantiate(smoke , explosionPos.position, Quaternion.identity);
			
			for(int a = 0 ; a < myRender.Length ; a++)
			{
				myRender[a].material = mat[2];
			}
			
			if(flower != null)
			{
				flower.enabled = false;
			}
			
			UIManager.AddScore(10); // 加10分
			state = "dead"; // 状态设置到死亡，死亡则无法继续前进
			// Detaching stops the wreck from moving with its former parent.
			thisTransform.parent = null;
			gameObject.layer = 0;
			
			if(inScreen)
			{
				inScreen = false;
				UIManager.ScreenNpcNum --;
			}
		}
	}
	
	// 旋转跟踪
	public void GunRotate()
	{
		// 若没死亡，且PCManagerScript的坦克位置不为空
		if(PCManager.PCManagerScript.pcState != PCManager.PCSTATE.death && PCManager.PCManagerScript.pcObj != null)
		{
			// Aims from the projected gun point toward the player and keeps only the yaw. The
			// rotation eases in at five times the frame time, so the turret turns gradually.
			Quaternion relativePos = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - Perspective(gunAxis.position));
			gunAxis.rotation = Quaternion.Slerp(gunAxis.rotation , Quaternion.Euler(0,relativePos.eulerAngles.y,0) , Time.deltaTime * 5);	
		}
	}
	
	
	Ray ray;
	float a; // 向量夹角
	/// <summary>
	/// Casts a ray from the game camera through targetPos and returns the point where it has
	/// dropped UIManager.h below the camera. With a ray 60 degrees from straight down and h of 50,
	/// the distance is 50 / cos 60° = 100, and the point is 50 units lower.
	/// </summary>
	public Vector3 Perspective(Vector3 targetPos) // 向量变换函数
	{
		ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position , targetPos - UIManager.UIManagerScript.gameCameraTrans.position);
		a = Vector3.Angle(ray.direction,Vector3.down);
		return ray.GetPoint(UIManager.h / Mathf.Cos (a / 180 * 3.1415926f));
	}
	
	
	void Flash()
	{
		if(!isFlash)
		{
			isFlash = true;
			StartCoroutine("FlashChange");
		}
	}
	
	/// <summary>
	/// Shows mat[1] for 0.1 seconds, then restores mat[0] and allows the next flash.
	/// </summary>
	IEnumerator FlashChange()
	{
		for(int a = 0 ; a < myRender.Length ; a++)
		{
			myRender[a].material = mat[1];
		}
		yield return new WaitForSeconds(0.1f);
		for(int a = 0 ; a < myRender.Length ; a++)
		{
			myRender[a].material = mat[0];
		}
		isFlash = false;
	}
}
