/*
 * Central game controller kept alive across scene loads and reached through the static
 * UIManagerScript and many static fields that screens such as About also use. Awake registers the
 * instance and opens the main menu. Start then loads saved progress through GetData, and SaveData
 * writes the same keys back. UpdateMenu instantiates the menu prefab for each UISTATE, while
 * GameOver, GameWin and GameFail schedule the end-of-run screens. Purchase paths pick a payment
 * call by buildType and route successes into SkillMessage, which grants items and saves. Update
 * runs a gift countdown and a one-shot enemy cleanup, and the camera shake methods share TempV3
 * and isCameraShack.
 */
using UnityEngine;
using System.Collections;
using System;
public class UIManager : MonoBehaviour
{
    public bool isTest;
    public BuildType buildType;
    Action<bool,PushType,AdPlayResultCode,int> callback;
    public PayConfig[] PayConfigItems;
    /// <summary>
    /// Starts as an empty array rather than null, and Init replaces it with a fresh empty array at
    /// the start of each run.
    /// </summary>
    public static Transform[] npcBoss=new Transform[]{};
    public bool clearData;//清除数据
    /// <summary>
    /// 敌机上左右爆炸产生的同类机组。
    /// </summary>
    [HideInInspector]
    public Transform npcTanks;
    /// <summary>
    /// 飞机
    /// </summary>
    [HideInInspector]
    public Transform npcPlanes;
    public UIMenu[] currentMenu;
    public Transform uiParent;
    public Transform texEffectsParent;
    [HideInInspector]
    public Camera gameCamera;
    [HideInInspector]
    public Transform gameCameraTrans;
    public Camera uiCamera;
    [HideInInspector]
    public Transform control;
   
    [HideInInspector]
    public Control controlScript;
    /// <summary>
    /// The numeric values double as indices into currentMenu in UpdateMenu, so its entries must
    /// follow this order, with 14 entries to reach GameAchievement = 13.
    /// </summary>
    public enum UISTATE
    {
        WaitStart = 0, MainMenu = 1, SelectPlane = 2, SelectLevels = 3, Loading = 4, GameRun = 5,
        GamePause = 6, GameSetting = 7, GameWin = 8, GameFail = 9, GameShop = 10, Help = 11, About
        = 12, GameAchievement = 13
    }
    public UISTATE uiState;
    /// <summary>
    /// Set by UpdateMenu to the state that was current before the last change.
    /// </summary>
    [HideInInspector]
    public UISTATE preUIState;
    public static int curLevelID = 0;//选择的关卡
    public	static	int[] EndlessRank = new int[4];
    public static int h = 45;
    public static GameObject uiAnimaObj;
    public static UIManager UIManagerScript;
    /// <summary>
    /// Shared input lock: while it is true, screens such as About ignore button presses, and it
    /// stays set until an opening or closing animation finishes.
    /// </summary>
    public static bool isClickButton = false;
    public static int[] planeUnlock = new int[4];   //飞机是否解锁
    public static int[] levelUnlock = new int[9];   //关卡解锁状态
	public static int[] LevelStars = new int[9];
    public static bool playMusic = true;
    public static bool playVibrate = true;
    public static string UIFocus;
    public static int gameFacilityValue = 1;//设置难度等级
    public static int FacilityValue = 1;//当前难度等级
    public static bool isGameBegin = true;
    /// <summary>
    /// GetData stores the saved LastSelectPlane plus one, so 0 means nothing was saved (stored
    /// default -1).
    /// </summary>
    public static int LastSelectPlanePlusOne = 0;//上一次选择的飞机	+1
    /// <summary>
    /// GetData reads it with default 1 and every SaveData writes 0, so it stays 1 only until the
    /// first save.
    /// </summary>
    public static int intFirstInstall = 1;//第一次安装
    public static int golds = 0;//金币
    public static int Diamonds = 0;//Diamonds
    public static int score = 0;//分值
    public static int[] enemyNum = new int[6];//击杀敌机数
    /// <summary>
    /// Per-run accumulators: AddGoldTemp and AddScore add here, while golds and score hold the
    /// saved totals.
    /// </summary>
    public static int goldsTemp=0;
    public static int scoreTemp=0;
    public static int Fire1Number = 0;
    public static bool stopMove = false;//关键时候停止全局移动
    public static int HurtNumber = 0;//玩家受到伤害的次数
    /// <summary>
    /// 补给箱
    /// </summary>
    public Transform giftObj;
    [HideInInspector]
    public Transform curGiftObj;
    /// <summary>
    /// While above zero, Update lowers it by one for every two seconds of play.
    /// </summary>
    public static int giftTime=0;
    /// <summary>
    /// getGiftTime and getGiftCoins both hold three entries that line up by index.
    /// </summary>
    public static int[] getGiftTime = new int[] {70, 150, 400};
    public static int[] getGiftCoins = new int[] {100, 600, 1500};
    public static int getGiftIndex=0;
    /// <summary>
    /// Seconds accumulated toward the next giftTime decrement.
    /// </summary>
    float giftT=0;
    //成就
    public static int[,] LevelMissionList=new int[8,4];
    /// <summary>
    /// Each entry stays 0 until ChangeAchievement sets it to 1, and indices must match
    /// AchievementTip, which also has eight entries.
    /// </summary>
    public static int[] GameAchievement=new int[8];
    private static string[] AchievementTip=new string[]{"Congratulations on getting new recruits  achievement","Congratulations on getting your savior  achievement", "Congratulations on getting the first drop of blood achievement", "Congratulations on your rebirth","Congratulations on the achievement of recharge", "Congratulations to the king of destruction achievement", "Congratulations on winning the air power achievement", "Congratulations on winning the legendary machine achievement"};
    public static float GameRunStartTime=0;//游戏开始的时间
    public static int EndlessTime= 0;
    public static string MessageString;
    public GameObject MessagePanelObj;
    /// <summary>
    /// Static copy of MessagePanelObj made in Awake so that the static SetMessage can reach the
    /// panel.
    /// </summary>
    public static GameObject MessagePanelObjStatic;

    /// <summary>
    /// GetData reads it with this value as the default, and ConfirmMessage sets it to 1 on a
    /// positive answer.
    /// </summary>
    public static int openAllLevels = 1;
    public static int openLevels = 2;
    public static int activateTip = 0;
    public static int hitEnemyNum=0;//击毁敌机总数目
	public static bool isGameFail=false;
	public static bool bossOver=false;//当前BOSS是否死亡
    /// <summary>
    /// These starting values are the defaults GetData falls back on when no saved counts exist.
    /// </summary>
    public static int[] skillNum=new int[]{2,2,2};//技能三个2
	public static int ScreenNpcNum;//屏幕上的敌机总数
	public static int skillPropType;
	public GameObject unlockLevelsObj;
	public static string SDKAffirm;
    public static int comboPoint;//连击点数
    public static int MaxComboPoint;//最大连击点数
    public static bool isCameraShack = false;//镜头震动
    public static bool isGameRunUIShack = false;//游戏界面震动
    /// <summary>
    /// Set by a winning GameOver; the next Update destroys one NpcCreat-tagged object and clears
    /// the flag.
    /// </summary>
    private bool CanDestroy = false;

    public static int GameQuality = 0;//0--正常,1--最高

    void Awake()
    {
        UIManagerScript = this;
        isShowVip = true;
        MessagePanelObjStatic = MessagePanelObj;

        // SystemInfo.systemMemorySize is in megabytes, so more than 600 MB selects quality level
        // 1.
        if (SystemInfo.systemMemorySize > 600)
        {
            GameQuality = 1;
        }

        UIManagerScript = this;
        // Keeps this object alive across scene loads so UIManagerScript keeps pointing at a live
        // instance.
        DontDestroyOnLoad(gameObject);
        // Opens the main menu right away, so currentMenu must already be assigned in the
        // inspector.
        UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
        // Clearing happens in Awake, before Start calls GetData, so the load that follows returns
        // every default.
        if (clearData)
        {
            PlayerPrefs.DeleteAll();
        }
    }

	

    /// <summary>
    /// Only the exact string "Positive" counts as acceptance, and any other result leaves
    /// openAllLevels unchanged.
    /// </summary>
    void ConfirmMessage(string result)
    {
        if (result == "Positive")
        {
            openAllLevels = 1;
            UIManagerScript.SaveData();
        }
    }



    /// <summary>
    /// Grants a purchased item after payment succeeds; skillPropType picks the reward, and the new
    /// counts are saved at once.
    /// </summary>
    public void SkillMessage(string result)
    {
        // UIFocus is cleared for every result, including a declined one.
        UIFocus = string.Empty;
        if (result == "Positive")
        {
            if (skillPropType == 4)//塑能充沛
            {
				// The shield is inserted only when skillNum[1] is below 1, and this is checked
				// before the +10 below is added.
				if(skillNum[1]<1)
				{
					PCManager.PCManagerScript.InsShield();
				}
                skillNum[0] += 10;
                skillNum[1] +=10;
                PCManager.life += 5;
            }
            else if (skillPropType == 2)//生命6
            {
                PCManager.life += 5;
            }
            else
            {
                // Types 0 and 1 are skillNum's first two entries; type 3 is its third (index 2).
                skillNum[skillPropType == 3 ? 2 : skillPropType] +=10;
            }
             // Persists the new counts; for example, type 3 turns skillNum {2,2,2} into {2,2,12}
             // just above.
             SaveData();
        }
    }
		
	/// <summary>
	/// Starts the purchase that matches skillPropType, using PaymentUnityDemo.Buy for PaymentJoy
	/// builds and Payment.Instance.StartBuyItem for GameMgmt builds, and starts nothing for any
	/// other buildType.
	/// </summary>
	void SkillMessage1(string result)
	{
		if(result=="Positive")
		{
			if(skillPropType == 0)//生命，买另外一个商品
			{
                // PaymentJoy passes this object and the method name SkillMessage to handle the
                // purchase result.
                if (UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(9, gameObject, "SkillMessage");
                }
                else if (UIManagerScript.buildType == BuildType.GameMgmt)
                {
                    // The lambda grants the item only when payResult is true, so a failed purchase
                    // leaves every count unchanged.
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy09, ItemIdEnum.buy09, 0, (payResult) => {
                        if (payResult)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
			// These are separate ifs, but skillPropType holds one value, so at most one purchase
			// starts per call.
			if(skillPropType == 1)
			{
                if (UIManagerScript.buildType == BuildType.PaymentJoy)
                {
				PaymentUnityDemo.Buy(10,gameObject,"SkillMessage");
                }
                else if (UIManagerScript.buildType == BuildType.GameMgmt)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy10, ItemIdEnum.buy10, 0, (payResult) => {
                        if (payResult)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
			if(skillPropType == 2)//生命改为锦上添花，强烈推荐
			{
                if (UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(5, gameObject, "SkillMessage");
                }
                else if (UIManagerScript.buildType == BuildType.GameMgmt)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy05, ItemIdEnum.buy05, 0, (payResult) => {
                        if (payResult)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
			if(skillPropType== 3)
			{
                if (UIManagerScript.buildType == BuildType.PaymentJoy)
                {
				PaymentUnityDemo.Buy(6,gameObject,"SkillMessage");
                }
                else if (UIManagerScript.buildType == BuildType.GameMgmt)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, 0, (payResult) => {
                        if (payResult)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
			if(skillPropType == 4)
			{
                if (UIManagerScript.buildType == BuildType.PaymentJoy)
                {
				PaymentUnityDemo.Buy(8,gameObject,"SkillMessage");
                }
                else if (UIManagerScript.buildType == BuildType.GameMgmt)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, 0, (payResult) => {
                        if (payResult)
                        {
                            SkillMessage("Positive");
                        }
                    });
                }
			}
		}
		else//出问题
		{
			// A declined confirmation only clears UIFocus, so nothing is bought.
			UIFocus=string.Empty;
		}
	}
		//超值大礼包
	void SkillMessage2(string result)
	{
		// Accepting the bundle issues five PaymentUnityDemo.Buy calls in one pass, each reporting
		// to SkillMessage, and it does not check buildType.
		if(result=="Positive")
		{
			// Trace: for i = 0 to 3, 3+i buys 3, 4, 5 and 6, and for i = 4, i*3 buys 12.
			for(int i=0;i<5;i++)
			{
				if(i<4)
				{
					PaymentUnityDemo.Buy(3+i,gameObject,"SkillMessage");//3，4，5，6
				}
				if(i==4)
				{
					PaymentUnityDemo.Buy(i*3,gameObject,"SkillMessage");
				}
			}
		}
		else//出问题
		{
			UIFocus=string.Empty;
		}
	}
    /// <summary>
    /// Runs after Awake, so saved data loads after the main menu already exists, and GetData needs
    /// PCManager.PCManagerScript and its pc array to be set up.
    /// </summary>
    IEnumerator Start()
    {
        GetData();
        string url;
        if (Application.platform == RuntimePlatform.Android)
        {
            url = Application.streamingAssetsPath + "/SDKAffirm.txt";
        }
        else
        {
            url = "file://" + Application.streamingAssetsPath + "/SDKAffirm.txt";
        }

        WWW www = new WWW(url);
        yield return www;
        // On a load error, SDKAffirm is left as it was.
        if (www.error == null)
        {
            SDKAffirm = www.text;
        }
    }

    /// <summary>
    /// Unlocks achievement i once, because the tip is shown only on the change from 0 to 1; i must
    /// be 0 to 7 to fit both arrays.
    /// </summary>
    public static void ChangeAchievement(int i)
    {
        if (GameAchievement[i] == 0)
        {
            GameAchievement[i] = 1;
            SetMessage(AchievementTip[i]);
        }
    }

    public static string[] BuySuccced=new string[]{
	"Pay succeeds"};//付款成功
	public static string FreeLife ="You have a free chance to revive";
	public static string videoLimit ="Today video is up to the limit, come again tomorrow.";
    

    /// <summary>
    /// isShowReception through wincount are loaded by GetData and written by SaveData under keys
    /// with the same names.
    /// </summary>
    public bool isShowReception = false;
    public bool ishaoping = false;
    public bool isopinion = false;
    public int joinCount = 0;
    public bool fistDead = false;
    public int wincount = 0;
    /// <summary>
    /// Holds the last ad result, which WatchVideoGetAward returns.
    /// </summary>
    public bool isLookSuccess = false;
    public AudioClip[] music;
    /// <summary>
    /// Stops GameOver from scheduling a second end screen until GameWin or GameFail clears it.
    /// </summary>
    public static bool over = false;
    public Transform winTipPrefab;
    Transform winTipObj;
    /// <summary>
    /// Loaded from and saved to the isVip key.
    /// </summary>
    public bool isVip = false;
    /// <summary>
    /// Awake sets it to true on every launch, and SaveData does not store it.
    /// </summary>
    public bool isShowVip = false;


    /// <summary>
    /// 看视频  你们包内调，没视频支持时返回值不成功
    /// </summary>
    /// <param name="pos">adUnitId]: 广告Id,该广告Id需从GMG后台获取 BugCode023</param>
    /// <param name="callback">视频观看成功获取奖励回调</param>
    /// <returns>是否有视频源</returns>
    public bool WatchVideoGetAward(int pos, Action callback=null,Action failueAct=null)
    {
        // Only GameMgmt builds show ads; any other build type returns the current isLookSuccess
        // without doing anything.
        if (buildType == BuildType.GameMgmt)
        {
            // In the Windows editor, callback runs, a message is shown, isLookSuccess is set false
            // and failueAct also runs, so both handlers fire.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (callback!=null)
                {
                    callback();
                }
                string test = "pc上看个鸡巴！";
                SetMessage(test);
                isLookSuccess = false;
                if (failueAct!=null)
                {
                    failueAct();
                }
                return isLookSuccess;
            }

            // The lambda handles only the video and ad push types. Each listed failure code sets
            // isLookSuccess false and calls failueAct, while unlisted codes fall to default and
            // change nothing.
            GMGSDK.ShowAdAndVideo(pos, ( bool success, PushType type, AdPlayResultCode resultCode, int cdTm)=>
            {
                Debug.Log("type"+ type);
                Debug.Log("resultCode" + resultCode);
                if (type==PushType.push_video || type==PushType.push_ad)
                {
                    switch (resultCode)
                    {
                        case AdPlayResultCode.LOAD_VIDEO_ERROR:
                                isLookSuccess = false;
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        case AdPlayResultCode.DATA_ERROR:
                                isLookSuccess = false;
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        // On success, callback runs before isLookSuccess is set true.
                        case AdPlayResultCode.SUCCESSS:
                            if (callback != null)
                            {
                                callback();
                            }
                            isLookSuccess = true;
                            break;
                        case AdPlayResultCode.SHOW_IN_SELF_PACK:
                                isLookSuccess = false;
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        // Reaching the limit also shows the videoLimit message before failueAct
                        // runs.
                        case AdPlayResultCode.EXCEED_LIMIT:
                                isLookSuccess = false;
                            SetMessage(videoLimit);
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        case AdPlayResultCode.SERVER_ERROR:
                                isLookSuccess = false;
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        case AdPlayResultCode.NETWORK_ERROR:
                                isLookSuccess = false;
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        case AdPlayResultCode.OTHER:
                                isLookSuccess = false;
                            if (failueAct != null)
                            {
                                failueAct();
                            }
                            break;
                        default:
                            break;
                    }
                }
            });
            
           


            // Returns isLookSuccess as it stands when ShowAdAndVideo returns, so if the lambda has
            // not run yet, this is the value left by an earlier attempt.
            return isLookSuccess;
        }
        return isLookSuccess;
    }




    /// <summary>
    /// Creates at most one gift at a time: while curGiftObj refers to a live object, further calls
    /// do nothing, and depth becomes the gift's local z.
    /// </summary>
    public void InsGift(float depth)
    {
        if (curGiftObj == null)
        {
            curGiftObj = Instantiate(giftObj) as Transform;
            curGiftObj.parent = uiParent;
            curGiftObj.localPosition = new Vector3(0, 0, depth);
            curGiftObj.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Adds a new unlock-levels panel on every call, placed at local z -10 under uiParent.
    /// </summary>
    public void InsUnlockLevels()
    {
        GameObject temp =Instantiate(unlockLevelsObj) as GameObject;
        temp.transform.parent = uiParent;
        temp.transform.localPosition = new Vector3(0, 0, -10f);
        temp.transform.localScale = Vector3.one;
    }

	
	void Update()
	{
		if(giftTime>0)
		{
			// Removes one from giftTime for each two seconds of frame time; for example, giftTime
			// 3 reaches 0 after about six seconds, and any time past 2 in one frame is lost when
			// giftT resets to 0.
			giftT+=Time.deltaTime;
			if(giftT>2)
			{
				giftT=0;
				giftTime--;
			}
		}
		// One-shot cleanup requested by a winning GameOver, and only the first object found with
		// the NpcCreat tag is destroyed.
		if (CanDestroy)
		{//游戏结束时，删除最后一批敌机,让boss变得寂寞
			GameObject gameNpcCreat=(GameObject)GameObject.FindGameObjectWithTag("NpcCreat");
			if(gameNpcCreat != null)
			{
				Destroy(gameNpcCreat);
			}
            CanDestroy = false;
		}
    }

	/// <summary>
	/// Resets per-run counters and finds the scene objects again. It must run after the level scene
	/// loads, because Camera.main and the Control, PlaneTag and TankTag objects come from that
	/// scene, and a missing tag makes the .transform access throw.
	/// </summary>
	public void Init()
	{
		ScreenNpcNum=0;
        bossOver = false;
        npcBoss=null;
        npcBoss=new Transform[]{};
		// Clears all six kill counters that AddEnemy fills.
		for(int i=0;i<6;i++)
		{
		    enemyNum[i]=0;
		}
		UIManagerScript.gameCamera=Camera.main;
		UIManagerScript.gameCameraTrans=UIManagerScript.gameCamera.transform;
        UIManagerScript.control = GameObject.FindGameObjectWithTag("Control").transform;
        UIManagerScript.controlScript=UIManagerScript.control.GetComponent<Control>();
		UIManagerScript.npcPlanes=GameObject.FindGameObjectWithTag("PlaneTag").transform;
		UIManagerScript.npcTanks=GameObject.FindGameObjectWithTag("TankTag").transform;
		PCManager.PCManagerScript.pcState=PCManager.PCSTATE.birth;
	}

    /// <summary>
    /// Track 4 plays once and every other index loops; -1 keeps the current clip and only starts or
    /// stops playback.
    /// </summary>
    public void PlayMusic(int index)
    {
        if (index == 4)
        {
            GetComponent<AudioSource>().loop = false;
        }
        else
        {
            GetComponent<AudioSource>().loop = true;
        }
        if (playMusic)
        {
            // Play is called only when nothing is playing, so a call while audio runs does not
            // start it again.
            if (index != -1)
            {
                GetComponent<AudioSource>().clip = music[index];
            }
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // With music off, the clip is still switched, so a later PlayMusic(-1) after music is
            // turned on plays the latest choice.
            if (index != -1)
            {
                GetComponent<AudioSource>().clip = music[index];
            }
            GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Uses the same playMusic switch as the music, so turning music off also mutes these sounds.
    /// </summary>
    public static void PlaySound(AudioClip clip, float volume)
    {
        if (playMusic)
        {
            NGUITools.PlaySound(clip, volume);
        }
    }

    /// <summary>
    /// Adds to scoreTemp, the per-run score, not to the saved score.
    /// </summary>
    public static void AddScore(int Score)
    {
        scoreTemp += Score;
    }

    public static void AddGold(int Gold)
    {
        golds += Gold;
    }
    public static void AddGoldTemp(int Gold)
    {
        goldsTemp += Gold; 
    }
    public static void AddDiamond(int diamond)
    {
        Diamonds += diamond; ;
    }

    /// <summary>
    /// id indexes enemyNum, so it must be 0 to 5; the achievement call repeats on every kill past
    /// 100000, but ChangeAchievement acts only the first time.
    /// </summary>
    public static void AddEnemy(int id)
    {
        hitEnemyNum++;
        if (hitEnemyNum>=100000)
        {
            //10W奖励
            ChangeAchievement(5);
        }
        enemyNum[id]++;
    }

    /// <summary>
    /// Spends only when the balance stays above zero: with golds 100, price 100 leaves 0, which
    /// fails and keeps golds unchanged, while price 99 succeeds and leaves 1.
    /// </summary>
    public static bool LessGold(int price)
    {
        if ((golds - price) > 0)
        {
            golds -= price;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same rule as LessGold, applied to Diamonds.
    /// </summary>
    public static bool LessDiamonds(int price)
    {
        if ((Diamonds - price) > 0)
        {
            Diamonds -= price;
            return true;
        }
        return false;
    }

    /// <summary>
    /// With isUGUI true nothing happens; otherwise the text is stored in MessageString and the
    /// panel copied in Awake is activated, so Awake must have run first.
    /// </summary>
    public static void SetMessage(string Text, bool isUGUI = false)
    {
        if (isUGUI)
        {

        }
        else
        {
            MessageString = Text;
            MessagePanelObjStatic.SetActive(true);
        }
    }
	
    /// <summary>
    /// A win sets bossOver and the cleanup flag before the over check, so a repeated win call still
    /// sets them.
    /// </summary>
    public void GameOver(UISTATE state)
    {
        if (state == UIManager.UISTATE.GameWin)
        {
            bossOver = true;
            CanDestroy = true;
        }
        // over lets only the first call schedule an end screen, and GameWin or GameFail resets it
        // after the delay.
        if (over)
        {
            return;
        }
        // The fail screen opens 4 seconds later and the win screen 8 seconds later.
        if (state == UIManager.UISTATE.GameFail)
        {
            Invoke("GameFail", 4);
        }
        else if (state == UIManager.UISTATE.GameWin)
        {
            Invoke("GameWin", 8);
            // A new win tip is created only when the previous one is gone.
            if(winTipObj==null)
            {
               winTipObj=Instantiate(winTipPrefab) as Transform;
                winTipObj.parent=texEffectsParent;
                winTipObj.localPosition=new Vector3(0,0,0);
            }
        }
        over = true;
    }


    /// <summary>
    /// Schedules GameWin after 3 seconds without checking or setting over.
    /// </summary>
    public void BossDead()
    {
        Invoke("GameWin", 3);
    }
    /// <summary>
    /// Saves before showing the win menu, then clears over so the next run can end again.
    /// </summary>
    void GameWin()
    {
        SaveData();
        UpdateMenu(UISTATE.GameWin);
        over = false;
    }

    void GameFail()
    {
        UpdateMenu(UISTATE.GameFail);
        over = false;
    }


    /// <summary>
    /// 升级菜单。
    /// </summary>
    /// <param name="state">State.</param>
    public void UpdateMenu(UISTATE state)
    {
        // For example, UpdateMenu(UISTATE.MainMenu) instantiates currentMenu[1].obj under uiParent
        // at z = currentMenu[1].depth. The menu that was open is not destroyed here; About removes
        // itself in AnimaFinish.
        preUIState = uiState;
        uiState = state;
        currentMenu[(int)uiState].menu = Instantiate(currentMenu[(int)uiState].obj) as Transform;
        currentMenu[(int)uiState].menu.parent = uiParent;
        currentMenu[(int)uiState].menu.localPosition = new Vector3(0f, 0f, currentMenu[
            (int)uiState].depth);
        currentMenu[(int)uiState].menu.localScale = Vector3.one;
    }

    /// <summary>
    /// Opens the pause menu only during GameRun, so pausing while in menus changes nothing.
    /// </summary>
    void OnApplicationPause()
    {
        if (uiState == UISTATE.GameRun)
        {
            UpdateMenu(UISTATE.GamePause);
            PaymentUnityDemo.Pause();
        }
    }

    /// <summary>
    /// Caps comboPoint at 9999 and raises MaxComboPoint whenever the current combo passes it.
    /// </summary>
    public static void AddCombo()
    {
        if (comboPoint < 9999)
        {
            comboPoint++;
        }
        else
        {
            comboPoint = 9999;
        }
        if (comboPoint > MaxComboPoint)
        {
            MaxComboPoint = comboPoint;
        }
    }

    /// <summary>
    /// Saves progress before PaymentUnityDemo.ExitGame.
    /// </summary>
    public void QuitGame()
    {
        SaveData();
        PaymentUnityDemo.ExitGame();
    }

	
    #region 数据

    /// <summary>
    /// Mirrors SaveData key for key, and the second argument of each GetInt is the value used when
    /// the key is missing.
    /// </summary>
    void GetData()
    {
        for (int i = 0; i < planeUnlock.Length; i++)
        {
            // The first plane is unlocked regardless of saved data.
            if (i == 0)
            {
                planeUnlock[i] = 1;
            }
            else
            {
                planeUnlock[i] = PlayerPrefs.GetInt("planeUnlock" + i, 0);
            }
        }
		for(int i=0;i<4;i++)
		{
			EndlessRank[i]=PlayerPrefs.GetInt("EndlessRank"+i,0);
		
		}
        for (int i = 0; i < levelUnlock.Length; i++)
        {
            // Level 0 is always unlocked; LevelStars is read for all nine levels, while missions
            // exist only for the first eight, matching the 8 rows of LevelMissionList.
            if (i == 0)
            {
                levelUnlock[i] = 1;
            }
            else
            {
                levelUnlock[i] = PlayerPrefs.GetInt("levelUnlock" + i, 0);
            }
			LevelStars[i]=PlayerPrefs.GetInt("LevelStars"+i,0);
			if(i<8)
			{
				for(int j=0;j<4;j++)
				{
					LevelMissionList[i,j]=PlayerPrefs.GetInt("Level"+i+"Mission"+j,0);
				}
			}
        }
       
        // Attack, dodge and armor fall back to the values already on each pc entry, while fire
        // type and purchase flags default to 0.
        for (int i = 0; i < PCManager.PCManagerScript.pc.Length; i++)
        {
            PCManager.PCManagerScript.pc[i].fireType = PlayerPrefs.GetInt("fireType" + i, 0);
            PCManager.PCManagerScript.pc[i].fireAtt = PlayerPrefs.GetInt("fireAtt" + i,PCManager.PCManagerScript.pc[i].fireAtt);
            PCManager.PCManagerScript.pc[i].dodgeAtt = PlayerPrefs.GetInt("dodgeAtt" + i,PCManager.PCManagerScript.pc[i].dodgeAtt);
            PCManager.PCManagerScript.pc[i].armorAtt = PlayerPrefs.GetInt("armorAtt" + i,PCManager.PCManagerScript.pc[i].armorAtt);
            PCManager.PCManagerScript.pc[i].buyFire = PlayerPrefs.GetInt("buyFire" + i, 0);
            PCManager.PCManagerScript.pc[i].buyPreFire = PlayerPrefs.GetInt("buyPreFire" + i, 0);
        }
        FacilityValue =PlayerPrefs.GetInt("FacilityValue",1);
        // No saved plane gives -1 + 1 = 0, and a saved plane 2 gives 3.
        LastSelectPlanePlusOne = PlayerPrefs.GetInt("LastSelectPlane", -1) + 1;
        intFirstInstall = PlayerPrefs.GetInt("FirstInstall", 1);
        golds = PlayerPrefs.GetInt("golds", 0);
        Diamonds = PlayerPrefs.GetInt("Diamonds", 0);
        score = PlayerPrefs.GetInt("score", 0);
        hitEnemyNum=PlayerPrefs.GetInt("hitEnemyNum",0);
        
        for (int i = 0; i < GameAchievement.Length; i++)
        {
            GameAchievement[i] = PlayerPrefs.GetInt("GameAchievement" + i, 0);
        }

        openAllLevels= PlayerPrefs.GetInt("openAllLevels", openAllLevels);
        activateTip = PlayerPrefs.GetInt("activateTip", activateTip);
        // Lives default to 2 when nothing is saved.
        PCManager.life= PlayerPrefs.GetInt("Life", 2);
        for (int i = 0; i < skillNum.Length; i++)
        {
            skillNum[i] = PlayerPrefs.GetInt("skillNum" + i, skillNum[i]);
        }
        // isVip has no explicit default, so a missing key reads as 0 and gives false.
        isVip = PlayerPrefs.GetInt("isVip") == 1 ? true : false;
        fistDead = PlayerPrefs.GetInt("fistDead", 1) == 1?true:false;
        isShowReception = PlayerPrefs.GetInt("isShowReception", 1) == 1 ? true : false;
        ishaoping = PlayerPrefs.GetInt("ishaoping", 0) == 1 ? true : false;
        isopinion = PlayerPrefs.GetInt("isopinion", 0) == 1 ? true : false;
        joinCount = PlayerPrefs.GetInt("joinCount", 0);
        wincount = PlayerPrefs.GetInt("wincount", 0);
    }
    public void SaveData()
    {
        PlayerPrefs.SetInt("fistDead", fistDead ? 1 : 0);
        PlayerPrefs.SetInt("ishaoping", ishaoping ? 1 : 0);
        PlayerPrefs.SetInt("isopinion", isopinion ? 1 : 0);
        PlayerPrefs.SetInt("isShowReception", isShowReception ? 1 : 0);
        PlayerPrefs.SetInt("joinCount", joinCount);
        PlayerPrefs.SetInt("wincount", wincount);
        PlayerPrefs.SetInt("isVip", isVip ? 1 : 0);
        for (int i = 0; i < levelUnlock.Length; i++) {
            PlayerPrefs.SetInt("levelUnlock" + i, levelUnlock[i]);
            PlayerPrefs.SetInt("LevelStars" + i,LevelStars[i]);
			if(i<8)
			{
				for(int j=0;j<4;j++)
				{
					PlayerPrefs.SetInt("Level"+i+"Mission"+j,LevelMissionList[i,j]);
				}
			}
		}
		for(int i=0;i<4;i++)
		{
			PlayerPrefs.SetInt("EndlessRank"+i,EndlessRank[i]);
		}
        for (int i = 0; i < planeUnlock.Length; i++) {
            PlayerPrefs.SetInt("planeUnlock" + i, planeUnlock[i]);
        }
        for (int i = 0; i < PCManager.PCManagerScript.pc.Length; i++)
        {
            PlayerPrefs.SetInt("fireType" + i, PCManager.PCManagerScript.pc[i].fireType);
            PlayerPrefs.SetInt("fireAtt" + i, PCManager.PCManagerScript.pc[i].fireAtt);
            PlayerPrefs.SetInt("dodgeAtt" + i, PCManager.PCManagerScript.pc[i].dodgeAtt);
            PlayerPrefs.SetInt("armorAtt" + i, PCManager.PCManagerScript.pc[i].armorAtt);
            PlayerPrefs.SetInt("buyFire" + i, PCManager.PCManagerScript.pc[i].buyFire);
            PlayerPrefs.SetInt("buyPreFire" + i, PCManager.PCManagerScript.pc[i].buyPreFire);
        }
        PlayerPrefs.SetInt("FacilityValue", FacilityValue);
        // Stores currentPC as is, and GetData adds one when reading it back.
        PlayerPrefs.SetInt("LastSelectPlane", PCManager.PCManagerScript.currentPC);
        // Any save marks the install as no longer the first.
        PlayerPrefs.SetInt("FirstInstall", 0);
        PlayerPrefs.SetInt("golds", golds);
        PlayerPrefs.SetInt("Diamonds", Diamonds);
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.SetInt("hitEnemyNum", hitEnemyNum);
        for (int i = 0; i < GameAchievement.Length; i++)
        {
            PlayerPrefs.SetInt("GameAchievement" + i, GameAchievement[i]);
        }

        PlayerPrefs.SetInt("openAllLevels", openAllLevels);
        PlayerPrefs.SetInt("activateTip", activateTip);
        for (int i = 0; i < skillNum.Length; i++)
        {
            PlayerPrefs.SetInt("skillNum" + i, skillNum[i]);
        }
        //记录一次生命
        if (PCManager.life >= 2)
        {
            // Lives are written only when they are at least 2, so a count below 2 leaves the last
            // saved value in place.
            PlayerPrefs.SetInt("Life", PCManager.life);
        }
   }
	#endregion
	
		#region 游戏界面震动效果
     
		//摄像机下坠
	public void SetCameraFall()
		{
		 // The rest position is captured only when no shake is running, so overlapping calls
		 // return the camera to its true start and not to a shaken position.
		 if(!isCameraShack)
		 {
			 TempV3=gameCameraTrans.localPosition;
			 isCameraShack=true;
			 // Moves the camera 20 units down over 0.1 s, and SetCameraRecover starts on every
			 // call, even when a shake was already running.
			 TweenPosition.Begin(gameCameraTrans.gameObject,0.1f,new Vector3(TempV3.x,TempV3.y-20, TempV3.z));
		 }
		 StartCoroutine(SetCameraRecover(0.4f));
		}
		
		//摄像机偏离中心
	public void SetCameraOffset()
		{
			 if(!isCameraShack)
			 {
				 TempV3=gameCameraTrans.localPosition;
				 isCameraShack=true;
				 // Nudges the camera by +1 on x and z over 0.1 s, and it recovers after 0.1 s.
				 TweenPosition.Begin(gameCameraTrans.gameObject,0.1f,new Vector3(TempV3.x+1, TempV3.y, TempV3.z+1));
			 }
			 StartCoroutine(SetCameraRecover(0.1f));
		}
	
		
	/// <summary>
	/// Camera rest position shared by both shake methods and SetCameraRecover.
	/// </summary>
	Vector3 TempV3;
	/// <summary>
	/// Waits time seconds, tweens back to TempV3 over 0.1 s, then clears isCameraShack once that
	/// tween has had time to finish.
	/// </summary>
	public IEnumerator SetCameraRecover(float time)
	{
				yield return new WaitForSeconds(time);
				TweenPosition.Begin(gameCameraTrans.gameObject,0.1f,TempV3);
				
				yield return new WaitForSeconds(0.1f);
				isCameraShack=false;
	}
		#endregion
	
    
}
