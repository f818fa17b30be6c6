/*
 * Drives a collectible pickup. While the game runs, it spins its child parts in a pattern chosen
 * by type, moves most types forward on screen, and deactivates itself after 20 seconds.
 * DestroyThis applies the pickup's effect through PCManager, UIManager or GameRun, shows a
 * floating text effect, plays the pickup's sound and returns the object to ObjectBuffer. Type 6
 * pickups instead bounce once when enabled and switch off after 15 seconds.
 */
using UnityEngine;
using System.Collections;

public class Props : MonoBehaviour
{
    public Transform[] textEffect;
    public MeshRenderer[] fireRender;
    public Transform[] props;
	
	//道具类型
	public int type;
	public AudioClip Audio;
	public bool startMove;
	
	private Transform thisTransform;
	
	private int RandomAngle;
	private float t;
	private float D1;
	
	private int fireIndex;
	private Transform effect;

    void Awake()
    {
        thisTransform = this.transform;
    }
    void OnEnable()
    {
        if (type == 6)
        {
            StartCoroutine(GoldBounce());
        }
    }
	// Use this for initialization
	void Start ()
	{
	}
    //------------------------------------------------------------------MOVE---------------------------------------
    //道具速度
    void Update()
    {
		// The lifetime counter runs before the game-state check, so time spent outside GameRun
		// still counts toward the 20-second limit.
		t += Time.deltaTime;
		if(t > 20)
		{
			t = 0;
			gameObject.SetActive(false);
		}

        if (UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun) //游戏进行
        { return; }


        // type chooses the spin pattern. PropMove1 uses props entries 1 to 4, while PropMove2 and
        // PropMove3 start at index 0, so the props array must fit the type.
        if (type == 6)
        {
            PropMove2();
        }
        else if (type == 2 || type == 3 || type == 7)
        {
            PropMove3();
        }
        else
        {
            PropMove1();
        }
		
		// Types 6 and 8 do not move forward. Other types move at 9 units per second while below
		// 60% of screen height, at 6 only when exactly on that line, and not at all above it.
		if(type != 6 && type != 8)
		{
	        if (Camera.main.WorldToScreenPoint(thisTransform.position).y == Screen.height * 0.6f)
	        {
	            thisTransform.Translate(Vector3.forward * 6 * Time.deltaTime, Space.Self);
	        }
	        else if (Camera.main.WorldToScreenPoint(thisTransform.position).y < Screen.height * 0.6f)
	        {
	            thisTransform.Translate(Vector3.forward * 9 * Time.deltaTime, Space.Self);
	        }
		}
    }

    //旋转型
    void PropMove1()
    {
        props[1].Rotate(Vector3.forward * Time.deltaTime * 150f);
        props[2].Rotate(Vector3.right * Time.deltaTime * 150f);
        props[3].Rotate(Vector3.up * Time.deltaTime * 150f);
        props[4].Rotate(Vector3.forward * Time.deltaTime * -150f);

     
    }

    void PropMove2()
    {
        props[0].Rotate(Vector3.forward * Time.deltaTime * -150f);
    }


    void PropMove3()
    {
        
        props[0].Rotate(Vector3.forward * Time.deltaTime * 150f);
        props[1].Rotate(Vector3.right * Time.deltaTime * 150f);
        props[2].Rotate(Vector3.up * Time.deltaTime * 150f);
        
    }
    void PropMove8()
    {
        transform.Translate(Vector3.forward * 6 * Time.deltaTime, Space.Self);
    }

    //--------------------------------------------------------------------------------------------
    //吃道具的时候在屏幕上出现文字
    void ScreenPos()
    {
        if (type == 6){ return; }
      
        // The pickup's screen point under the game camera is turned into a world position under
        // the UI camera, so the text can appear over the pickup.
        Vector3 screenPos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
        Vector3 pos = UIManager.UIManagerScript.uiCamera.ScreenToWorldPoint(screenPos);
        // Type 2 spawns textEffect[1] and clears canFireMaxEffect only at fire level 4 with the
        // flag set; otherwise it falls through to the last branch. Type 3 spawns textEffect[0]
        // only while the flag is set and otherwise shows nothing.
        if (type == 2 && PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel == 4 && PCManager.canFireMaxEffect)
        {
            PCManager.canFireMaxEffect = false;
            effect = (Transform)Instantiate(textEffect[1]);
        }
        else if (type == 3)
        {
            if (PCManager.canFireMaxEffect)
            {
                PCManager.canFireMaxEffect = false;
                effect = (Transform)Instantiate(textEffect[0]);
            }
            else
            { return; }

        }
        else
        {
            effect = (Transform)Instantiate(textEffect[0]);
            // Only this branch places the effect over the pickup; the other branches leave the
            // instance where Instantiate put it.
            effect.position = new Vector3(pos.x, pos.y, 0);
        }
        effect.parent = UIManager.UIManagerScript.texEffectsParent;
    }
    //-------------------------------------------------------FUNCTION-------------------------------------------------
    //吃道具实现效果
    public void DestroyThis()
    {
        // Type 8, or any value not listed, applies no effect but still goes through the text,
        // sound and despawn steps below.
        switch (type)
        {
            case 0:
                PCManager.AddBlood(30);
                break;
            case 1:
                PCManager.AddLife(1);
                GameRun.game_run.ChangeLife();
                break;
            case 2:
                PCManager.PCManagerScript.FireUp();
                PCManager.PCManagerScript.PlaneRotation();
                break;
            case 3:
                PCManager.PCManagerScript.FireFull();
                PCManager.PCManagerScript.PlaneRotation();
                break;
            case 4:
                PCManager.PCManagerScript.Wingman01(0);
                break;
            case 5:
                PCManager.PCManagerScript.Wingman01(1);
                break;
            case 6:
                UIManager.AddGoldTemp(10);
                break;
            case 7:
                PCManager.PCManagerScript.AddShield(1);
                GameRun.game_run.ChangeSkillNum();
                break;
        }
        // Runs after the switch, so for type 2 the fire-level check in ScreenPos sees the level
        // after FireUp.
        ScreenPos();
		
		startMove = false;
		
		// Type 6 plays no sound here; RandomPropsTrans plays the coin sound before it calls
		// DestroyThis.
		if(type != 6)
		{
			if(Audio)
			{
	            UIManager.PlaySound(
	            Audio, 0.6f);
			}
		}
        // The object goes back to ObjectBuffer instead of being destroyed; startMove was cleared
        // above, so a reused instance starts idle.
        ObjectBuffer.DestroyBufferObject(gameObject);
    }

    IEnumerator GoldBounce()
    {
        // Integer Random.Range excludes its upper bound, so the bounce shifts x by -7 to 7 and z
        // by 1 to 7 over 0.15 to 0.2 seconds.
        float iRamdom = UnityEngine.Random.Range(0.15f, 0.2f);
        TweenPosition.Begin(this.gameObject, iRamdom, new Vector3(thisTransform.localPosition.x + UnityEngine.Random.Range(-7, 8), thisTransform.localPosition.y, thisTransform.localPosition.z + UnityEngine.Random.Range(1, 8)));
        yield return new WaitForSeconds(15f);
        gameObject.SetActive(false);
    }




}
