/*
 * Drives the in-level HUD, and Awake publishes the instance through the static game_run. Start
 * picks the music, initialises the UI and fills the labels. Each Update polls PCManager and
 * UIManager statics and rewrites a label only when its cached value changed. It also runs the
 * skill-button highlight timers, cooldown fills and shield timer, and opens the pause menu on
 * Escape. A button press either uses a skill or, when none are left, pauses time and starts a
 * purchase whose result comes back through SkillMessage, which resumes play.
 */
using UnityEngine;
using System.Collections;

public class GameRun : MonoBehaviour {
	public static GameRun game_run;
	public UILabel lifeLabel;//生命值
	public UILabel goldLabel;//显示金币
	public UILabel scoreLabel;//分数显示
	public TweenScale skill01Scale;//道具栏
	public TweenColor skill01Color;
	public TweenScale skill02Scale;
	public TweenColor skill02Color;
	public UISprite[] SkillSprite;//技能图标数组
	public UISprite skillTipSprite;//暂时用不到
	public UISprite skillTipBG;//道具栏里面得高亮边框
	public UISprite skillTipName;//道具栏名字
	public UILabel[] skillLabel;//技能键上面显示数量
	public UISprite bloodSprite;//血条上面漏血得图片
	public UISprite fireSprite;//显示火力的名字得精灵图片
	public GameObject ShieldWaveObj;//技能2 生命波 得游戏对象

	/// <summary>
	/// Sprite names for fire types 0 to 2, indexed by the player's fireType.
	/// </summary>
	private string[] fireName = new string[3]{"M","L","A"};
	private int curLife;
	private int curBlood;
	private int curGold;
	private int curScore;
	/// <summary>
	/// Starts at -1, so the first ChangeFireType call always sets the sprite.
	/// </summary>
	private int preFireName=-1;
	
	public BoxCollider[] propBox;//箱子碰撞盒子
	public UISprite[] propWaitSprite;//道具栏冷却时间
	
	public GameObject GoldObj;//金币的游戏对象
	public AudioClip ShieldClip;//技能2得音效
	
	private Transform ObjectBufferTrans;
	private Transform thisTransform;
	
	private float skillTime01A;//技能栏闪烁时用到的计时器
	private bool IsBloodAnim=false;//血条的标志位
	/// <summary>
	/// Starts at 10, so the first frame of low blood starts the flash at once.
	/// </summary>
	private float boodTime = 10F;//血条计时器
	
	private bool skillTip01;//绑定技能1闪烁的标志位
	private bool skillTip02;//绑定血条动画的标志位
	private bool skillTip03;//绑定技能2闪烁的标志位
	/// <summary>
	/// 0 and 1 pick the skill that is used or bought, 2 adds lives, and 4 is the gift pack.
	/// ButtonMessage and the purchase callbacks read it.
	/// </summary>
	private int skillTipType;//点击外面的技能实现什么功能
	private int skillIndex;
	
	private float skillTime01 ;//计时器
	private float skillTime02 ;//计时器
	private float skillUV;
	
	private float bFlash;//血条减少时用到的变量
	private bool flash;//高亮改为减弱状态的标志位
	
	private float a;
	private float b;
	private float v;
	private int c;
	
	public GameObject superGiftObj;//超值礼包
	private float ShieldTime;//技能2存在时间
	public bool IsShield = false;//存在与否的标志位
	
	private Transform child;//子对象
	private Transform child2;//孙子对象
	private int i;
	private int j;
	private Vector3 TempV3;
	private int iUIShackTime;

	void Awake () {
		game_run = this;
		thisTransform = transform;
	}
	
	void Start () {
		UIManager.GameRunStartTime = Time.time;
		ObjectBufferTrans = GameObject.Find("ObjectBuffer").transform;
		// Levels 0, 3 and 6 play track 1, levels 1, 4 and 7 play track 2, and every other level
		// plays track 3.
		if (UIManager.curLevelID==0 || UIManager.curLevelID==3 || UIManager.curLevelID==6)
		{
			UIManager.UIManagerScript.PlayMusic(1);
		}
		else if (UIManager.curLevelID==1 || UIManager.curLevelID==4 || UIManager.curLevelID==7)
		{
			UIManager.UIManagerScript.PlayMusic(2);		
		}
		else
		{
			UIManager.UIManagerScript.PlayMusic(3);	
		}
		//初始化 UI界面
		UIManager.UIManagerScript.Init();
		UIManager.isClickButton = false;
		//当前血量
		curBlood = PCManager.blood;
		//金币显示0
		goldLabel.text = curGold+"";
		//积分显示0
		scoreLabel.text = curScore+"";
		curLife = PCManager.life;
		//设置显示得命数
		lifeLabel.text = curLife+"";
		//显示各技能数量
		ChangeSkillNum();
		ChangeFireType();
	}
	//道具冷却中时禁用碰撞盒并逐渐减少冷却进度
	void ChangePropState () {
		for (int i=0;i<propWaitSprite.Length;i++)
		{
			// A fill of 1 drains at 0.2 per second, so a used item stays blocked for 5 seconds of
			// game time. Its collider is off meanwhile, so presses on it are ignored. propBox must
			// be at least as long as propWaitSprite.
			if (propWaitSprite[i].fillAmount > 0)
			{
				propBox[i].enabled = false;
				propWaitSprite[i].fillAmount -= Time.deltaTime*0.2F;
			}
			else
			{
				propBox[i].enabled = true;
			}
		}
	}
	//火力类型改变时更新火力精灵
	void ChangeFireType () {
		if (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType != preFireName)
		{
			preFireName = PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType;
			fireSprite.spriteName = fireName[preFireName];
		}
	}
	//设置技能栏高亮标志位
	void GetEnemyAtt () {
		if (skillTip01)
		{
			return;
		}
		// The 10-second gap counts down only while no highlight is running. After it, the
		// highlight fires on the first frame with eight or more NPCs on screen and sets the
		// highlighted skill to lightning.
		skillTime01A -= Time.deltaTime;
		if (skillTime01A > 0)
		{
			return;
		}
		if (UIManager.ScreenNpcNum >=8)
		{
			skillTipType=0;
			skill01Scale.Reset();
			skill01Scale.enabled = true;
			skill01Color.Reset();
			skill01Color.enabled = true;
			skillTip01 = true;
			skillTime01 = 0;
			skillTime01A = 10F;
		}
	}
	//血条如果血不够15就闪烁
	void PlayBloodAnimation () {
		// While blood is 15 or less, boodTime wraps every 10 seconds and clears skillTip02, which
		// restarts the flash. skillTip03 lets SkillTip stop the tweens after 5 seconds while
		// skillTip02 stays set, so the flash waits for the next wrap.
		if (PCManager.blood <= 15)
		{
			boodTime += Time.deltaTime;
			if (boodTime >= 10)
			{
				skillTip02 = false;
				boodTime = 0;
			}
			if (skillTip02)
			{
				return;
			}
			skill02Scale.Reset();
			skill02Scale.enabled = true;
			skill02Color.Reset();
			skill02Color.enabled = true;
			skillTime02 = 0;
			skillTip02 = true;
			skillTip03 = true;
		}
	}
	//技能栏的3秒高亮 血条持续时间5秒计时器
	void SkillTip () {
		if (skillTip01)
		{
			// The skill-1 highlight lasts 3 seconds, or ends early when Skill01 is used.
			skillTime01 += Time.deltaTime;
			if (skillTime01 > 3)
			{
				skill01Color.Reset();
				skill01Scale.Reset();
				skill01Scale.enabled = false;
				skill01Color.enabled = false;
				skillTip01 = false;
			}
		}
		// skillTip03 clears after 5 seconds, so this stops the blood tweens once per flash.
		if (skillTip02 && skillTip03)
		{
			skillTime02 += Time.deltaTime;
			if (skillTime02 > 5)
			{
				skill02Scale.enabled = false;
				skill02Color.enabled = false;
				skillTime02 = 0;
				skillTip03 = false;
			}
		}
	}
	//显示各技能数字
	public void ChangeSkillNum () {
		for (int i=0;i<skillLabel.Length;i++)
		{
			skillLabel[i].text = UIManager.skillNum[i]+"";
		}
	}
	void Update () {
		GetEnemyAtt();
		SkillTip();
		ChangeSkillNum();
		ChangePropState();
		Blood();
		ChangeLife();
		ChangeFireType();
		if (curLife != PCManager.life)
		{
			curLife = PCManager.life;
			lifeLabel.text = curLife+"";
		}
		//更新金币显示
		if (curGold != UIManager.goldsTemp)
		{
			curGold = UIManager.goldsTemp;
			goldLabel.text = curGold+"";
		}
		//更新积分显示
		if (curScore != UIManager.scoreTemp)
		{
			curScore = UIManager.scoreTemp;
			scoreLabel.text = curScore+"";
		}
		if (IsShield)
		{
			ChangeShield();
		}
		//游戏中按ESC暂停
		if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun && Input.GetKeyUp(KeyCode.Escape))
		{
			ButtonMessage("Pause");
		}
	}
	//创建血条闪烁效果
	void BloodFlash () {
		// Raises alpha at 2 per second up to 0.6 while flash is set, then lowers it back to 0, so
		// one rise and fall takes about 0.6 seconds.
		if (flash)
		{
			bFlash += Time.deltaTime*2f;
			if (bFlash >= 0.6F)
			{
				flash = false;	
			}
		}
		else
		{
			bFlash -= Time.deltaTime*2f;
			if (bFlash <= 0)
			{
				bFlash = 0;
			}
		}
		bloodSprite.alpha = bFlash;
	}
	//播放血条效果
	void Blood () {
		if (curBlood != PCManager.blood)
		{
			curBlood = PCManager.blood;
			//bloodSprite 的类型是 Filled（填充） 这样操作给血条减少
			bloodSprite.fillAmount = curBlood/30F;
		}
	}
	//显示生命数质
	public void ChangeLife () {
		if (curLife != PCManager.life)
		{
			curLife = PCManager.life;
			lifeLabel.text = curLife+"";
		}
	}
	//开启 购买道具得那个界面后面得内容
	public void SkillMessage (string result) {
		// Runs for every purchase result, so the game leaves the pause state and time resumes even
		// when the purchase is declined.
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
		Time.timeScale = 1F;
		//如果点击确定发生得操作
		if (result == "Positive")
		{
			//购买超值礼包
			if (skillTipType == 4)
			{
				UIManager.skillNum[0] += 10;
				UIManager.skillNum[1] += 10;
				PCManager.life += 5;
				ChangeSkillNum();
			}
			else
			{
				//如果点击技能图标为3 就设置生命数值
				if (skillTipType == 2)
				{
					PCManager.life += 5;
				}
				else
				{
					// Types 0 and 1 then spend one of the five at once by re-entering
					// ButtonMessage as Skill01 or Skill02. Type 3 adds to skillNum[3] and names
					// Skill04, which has no case.
					UIManager.skillNum[skillTipType] += 5;
					ChangeSkillNum();
					ButtonMessage("Skill0"+(skillTipType+1));
				}
				UIManager.UIManagerScript.SaveData();
			}
		}
	}
	//开启 购买道具得那个界面前面得内容
	void SkillMessage1 (string result) {
		if (result == "Positive")
		{
			// Each item type maps to its own product for the current build type, and a successful
			// purchase calls SkillMessage.
			if (skillTipType == 0)
			{	
				if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(9, this.gameObject, "SkillMessage");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.MM)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy09, ItemIdEnum.buy09, 0, (payResult) =>
                    {
                        if (payResult == true)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
			if (skillTipType == 1)
			{
				if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(10, this.gameObject, "SkillMessage");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.MM)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy10, ItemIdEnum.buy10, 0, (payResult) =>
                    {
                        if (payResult == true)
                        {
							SkillMessage("Positive");
                        }
                    });
                }
			}
			if (skillTipType == 2)
			{
				if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(5, this.gameObject, "SkillMessage");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.MM)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy05, ItemIdEnum.buy05, 0, (payResult) =>
                    {
                        if (payResult == true)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
			if (skillTipType == 3)
			{
				if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(6, this.gameObject, "SkillMessage");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.MM)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, 0, (payResult) =>
                    {
                        if (payResult == true)
                        {
							SkillMessage("Positive");
                        }
                    });
                }
			}
			if (skillTipType == 4)
			{
				if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(8, this.gameObject, "SkillMessage");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.MM)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy08, ItemIdEnum.buy08, 0, (payResult) =>
                    {
                        if (payResult == true)
                        {
							SkillMessage("Positive");
                        }
                    });
                }
			}
		}
		else
		{
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
			Time.timeScale = 1F;
		}
	}
	//按键事件 主要是之前的购买道具内容
	private void ButtonMessage (string name) {
		// Presses are ignored while UIManager.isClickButton is set, and the pause menu and other
		// screens use that flag as an input lock.
		if (UIManager.isClickButton)
		{
			return;
		}
		switch (name)
		{
			case "Pause":	
				PaymentUnityDemo.Pause();
				UIManager.isClickButton = true;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
				break;
			case "Skill01":
				//技能数量大于0
				if (UIManager.skillNum[0] > 0)
				{
					//技能数量减少
					UIManager.skillNum[0] --;
					//实体攻击，所有子弹  实现技能1功能
					PCManager.PCManagerScript.Skill();
					ChangeSkillNum();
					skill01Scale.enabled = false;
					skill01Color.enabled = false;
					SkillSprite[0].color = Color.white;
					skillTip01 = false;
					skillTime01 = 0;
					// Starts the 5-second cooldown that ChangePropState drains.
					propWaitSprite[0].fillAmount = 1;
					UIManager.UIManagerScript.SaveData();
				}
				break;
			case "Skill02":
				//如果第二个技能的数量就大于0	
				if (UIManager.skillNum[1] > 0)
				{
					//减小技能数量
					if (UIManager.skillNum[1] == 1)
					{
						//设置子弹变金币
						BulletBecomeGold();
						//关闭飞机上面的盾牌
						PCManager.PCManagerScript.DestroyShield();
					}
					else
					{
						propWaitSprite[1].fillAmount = 1;
						IsShield = true;
						//设置防护罩
						PCManager.PCManagerScript.InsShield();
						//子弹变金币
						BulletBecomeGold();
					}
					UIManager.skillNum[1]--;
					ChangeSkillNum();
					UIManager.UIManagerScript.SaveData();
				}
				break;
			case "Skill05":
				//活跃度为0
				if (UIManager.activateTip == 0)
				{
					UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
					
					Time.timeScale = 0F;
					
					skillTipType = 4;
					GameObject obj = (GameObject)Instantiate(superGiftObj);
					obj.transform.parent = UIManager.UIManagerScript.uiParent;
					obj.transform.localPosition = new Vector3(0,0,-10);
					obj.transform.localScale = Vector3.one;
				}
				else
				{
					Time.timeScale=1F;
					UIManager.SetMessage("游戏未激活,功能未开启",false);
				}
				break;
			case "SkillTip":
				//技能1（闪电）的点击事件
				if (skillTipType == 0)
				{
					if (UIManager.skillNum[0] > 0)
					{
						UIManager.skillNum[0]--;
						PCManager.PCManagerScript.Skill();
						ChangeSkillNum();
					}
					else if (UIManager.activateTip==0)
					{
						UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
						Time.timeScale = 0F;
						
						skillTipType = 0;
						if (UIManager.SDKAffirm == "0")
						{
							Message.TipDialog("道具购买","超强闪电狂轰乱炸,5个超值打包卖.花费2元",this.gameObject,"SkillMessage1");
						}
						else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
						{
							PaymentUnityDemo.Buy(3, this.gameObject, "SkillMessage");
						}
						else if (UIManager.UIManagerScript.buildType == BuildType.MM)
						{
							Payment.Instance.StartBuyItem(ItemIdEnum.buy03, ItemIdEnum.buy03, 0, (payResult) =>
							{
								if (payResult == true)
								{
									SkillMessage("Positive");
								}
							});
						}
					}
					else
					{
						Time.timeScale=1F;
						UIManager.SetMessage("游戏未激活,功能未开启",false);
					}
				}
				//技能2（满血恢复）的点击事件
				else if (skillTipType == 1)
				{
					if (UIManager.skillNum[1] > 0)
					{
						UIManager.skillNum[1]--;
						PCManager.AddBlood(70);
						ChangeSkillNum();
					}
					else if (UIManager.activateTip==0)
					{
						UIManager.UIManagerScript.uiState = UIManager.UISTATE.GamePause;
						Time.timeScale = 0F;
						
						skillTipType = 1;
						if (UIManager.SDKAffirm == "0")
						{
							Message.TipDialog("道具购买","满血恢复,5个超值打包卖.花费2元",this.gameObject,"SkillMessage1");
						}
						else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
						{
							PaymentUnityDemo.Buy(4, this.gameObject, "SkillMessage");
						}
						else if (UIManager.UIManagerScript.buildType == BuildType.MM)
						{
							Payment.Instance.StartBuyItem(ItemIdEnum.buy04, ItemIdEnum.buy04, 0, (payResult) =>
							{
								if (payResult == true)
								{
									SkillMessage("Positive");
								}
							});
						}
					}
					else
					{
						UIManager.SetMessage("游戏未激活,功能未开启",false);
					}
				}
				break;
		}
	}
	//技能2时间减少，如果没有技能，就切换到没有技能的状态
	public void ChangeShield () {
		ShieldTime += Time.deltaTime;
		if (propWaitSprite[1].fillAmount > 0)
		{
			// The shield fill falls at 2 per second: 1 at the start, 0.5 after 0.25 seconds, empty
			// after 0.5 seconds. This line runs after ChangePropState in Update, so it replaces
			// that method's slower drain.
			propWaitSprite[1].fillAmount = 1-ShieldTime*2;
		}
		else
		{
			IsShield = false;
			ShieldTime = 0;
		}
	}
	//技能2的功能 子弹变成金币
	public void BulletBecomeGold () {
		//播放音效
		UIManager.PlaySound(ShieldClip,1f);
		//创建技能波对象
		Instantiate(ShieldWaveObj,PCManager.shieldTrans.position,Quaternion.identity);
		//遍历子对象数量 找到  NPC_Bullet 如果找到替换子弹为 金币
		for (i=0;i<ObjectBufferTrans.childCount;i++)
		{
			child = ObjectBufferTrans.GetChild(i);
			if (child.CompareTag("NPC_Bullet"))
			{
				for (j=0;j<child.childCount;j++)
				{
					child2 = child.GetChild(j);
					if (child2.gameObject.activeSelf)
					{
						ObjectBuffer.InstantiateObject(GoldObj,child2.position,Quaternion.identity);
						ObjectBuffer.DestroyBufferObject(child2.gameObject);
					}
				}
			}
		}
	}
	//设置镜头偏移
	public void SetCameraOffset () {
		// A shake that is already running is extended, not restarted. Resetting iUIShackTime makes
		// CameraOffseting run ten more steps around the same saved rest position.
		if (!UIManager.isGameRunUIShack)
		{
			TempV3 = thisTransform.localPosition;
			StartCoroutine(CameraOffseting());
			UIManager.isGameRunUIShack = true;
		}
		else
		{
			iUIShackTime = 0;
		}
	}
	//实现类别碰撞的坐标偏移
	public IEnumerator CameraOffseting () {
		iUIShackTime=0;
		while (iUIShackTime < 10)
		{
			// Random.Range with int arguments excludes the maximum, so each offset is -5 to 4
			// units. Ten 0.02-second steps give about 0.2 seconds of shaking.
			TweenPosition.Begin(gameObject,0.02F,new Vector3(TempV3.x+Random.Range(-5,5),TempV3.y+Random.Range(-5,5),TempV3.z));
			yield return new WaitForSeconds(0.02F);
			iUIShackTime++;
		}
		StartCoroutine(SetCameraRecover(0));
	}
	//恢复镜头位置
	public IEnumerator SetCameraRecover (float time) {
		// Waits 0.1 seconds, then tweens back to the saved position over 0.1 seconds. The shake
		// flag clears only after that tween's time, so a new shake saves the true rest position.
		yield return new WaitForSeconds(0.1F);
		TweenPosition.Begin(gameObject,0.1F,TempV3);
		yield return new WaitForSeconds( 0.1F);
		UIManager.isGameRunUIShack = false;
	}
}
