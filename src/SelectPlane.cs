/*
 * Runs the plane-selection screen and its attribute-upgrade panel. It picks which of four planes
 * is shown and plays the camera-rig clip that moves between them. It also keeps the name, stars,
 * dots, arrows, buy button and attribute bars in step with the static curPlane index. Input
 * arrives as button-name strings in ButtonMessage, and Update maps Escape to it. ButtonMessage
 * unlocks planes or raises attributes with in-game gold or diamonds, or starts a real-money
 * purchase whose success callback applies the reward. Shared state lives in static UIManager and
 * PCManager fields (currencies, planeUnlock, per-plane attribute levels), and
 * UIManager.isClickButton acts as an input lock that animations and menu changes set and that
 * Update or the purchase callbacks clear.
 */
using UnityEngine;

public class SelectPlane : MonoBehaviour
{

    /// <summary>
    /// Only Update's state -1 changes this: it is set to unit scale on the frame the entry clip
    /// finishes.
    /// </summary>
    public Transform panel;        //整个面板父层Transform

    /// <summary>
    /// Indexed by plane; ChangePlaneName activates only planeName[curPlane], so an entry is needed
    /// for each plane index 0 to 3.
    /// </summary>
    public UISprite[] planeName;        // 飞机名字显示
    /// <summary>
    /// ChangePlaneFight shows the first curPlane + 2 entries, so plane 3 needs at least five.
    /// </summary>
    public UISprite[] Stars;            // 飞机星星显示
    /// <summary>
    /// One dot per plane; ChangePoint lights only the one at curPlane.
    /// </summary>
    public UISprite[] Point;            // 飞机底部的圈圈显示
    /// <summary>
    /// In ChangeAtt, index 3 previews the next upgrade level and index 4 shows the maximum; the
    /// other indices show the current level. The loop runs over fire.Length, so dodge and armor
    /// must be at least as long.
    /// </summary>
    public UISprite[] fire;             // 飞机火力显示
    public UISprite[] dodge;            // 飞机闪避显示
    public UISprite[] armor;            // 飞机装甲显示

    /// <summary>
    /// Written in Start and afterwards only by ChangeCoins when the gold total differs from the
    /// cached value.
    /// </summary>
    public UILabel coinsLabel;          //面板顶部 金币Label
    public UILabel DiamondsLabel;       //回收站 钻石Label

    public GameObject payObj;           //充值按钮Obj

    public GameObject PlaneShowObj;     //展现飞机的Obj
    public GameObject AddAttPanelObj;   //展现飞机的底层Obj

    /// <summary>
    /// Holds the copy of PlaneShowObj made by the last ChangeAtt call; each call destroys it before
    /// making a new one, so at most one live copy is kept under AddAttPanelObj.
    /// </summary>
    private GameObject InstantiatePlaneShow;    // 临时存放飞机展示的变量  若存在则 清除

    /// <summary>
    /// Element 0 is the left arrow, hidden on plane 0, and element 1 the right arrow, hidden on
    /// plane 3 (see ChangeArrow); arrowTP uses the same indices.
    /// </summary>
    public GameObject[] arrowObj;               // 切换飞机的 箭头Obj
    public TweenPosition[] arrowTP;             // 箭头的位移动画
    public UISprite PowerfulUpgradeSprite;      //强力升级按钮 Sprite
    /// <summary>
    /// Both elements are hidden while the upgrade panel is open and shown again when it closes, in
    /// AttPanel.
    /// </summary>
    public GameObject[] buttonObj;              //按钮组 0/1返回/切换

    public GameObject DownSprite;
    public GameObject UpSprite;
    public GameObject ShuSprite;
    public GameObject DiXiaSprite;
    public GameObject NewHandGiftPlaneObj;      //重生飞机的
    public GameObject NewHandGiftObj;           //重生飞机的 画面按钮
    public GameObject VIPPanelObj;
    public GameObject VIPBtnObj;
    public GameObject opinionPanelObj;
    public UISprite opinionBtn;
    public UISprite haopingbtn;

    /// <summary>
    /// Static, so the chosen plane index outlives this object and is seen by any later instance;
    /// its range is 0 to 3, and most arrays in this class are indexed by it.
    /// </summary>
    public static int curPlane = 0;     // 当前飞机标记
    /// <summary>
    /// Set to curPlane + 1 by SelectPlaneAnimation and used there to build the clip name, for
    /// example plane 2 gives "plane03".
    /// </summary>
    private int curPlanePlusOne = 0;
    /// <summary>
    /// Update acts on three values: -1 waits for the entry clip, 0 is the idle screen, and 2 waits
    /// for the return camera tween to end.
    /// </summary>
    private int state = -1;         // 玩家动作判断的状态机
    private bool playNameAnima;     // 飞机名字动画
    /// <summary>
    /// Edge flag for CheckUIAnima: true once the watched clip has been seen playing and not yet
    /// seen stopping.
    /// </summary>
    private bool checkAnima;        // UI动画切换飞机的 检测机
    private Animation uiAnima;      // UI模块的动画组件 
    /// <summary>
    /// Found by tag in Start. The Return action gives it CameraA as its starting transform and
    /// enables it, and Update's state 2 waits for it to be disabled.
    /// </summary>
    private TweenTransform uiAnimaCamera;        // UI摄像机Tween
    /// <summary>
    /// Found by tag in Start and used as a pose holder: Return copies the UI camera's current
    /// position and rotation into it before the tween starts.
    /// </summary>
    private Transform CameraA;      // 飞机展示页面的摄像机
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static SelectPlane select_plane;     //场景静态 SelectPlane(SelectPlaneScript)

    /// <summary>
    /// AttPanel calls Toggle on it, which reverses its direction each time, sliding the panel in or
    /// out.
    /// </summary>
    public TweenPosition attPanelTP;            //非游戏主界面时的 升级面板显示
    public UISprite attBlackSprite;             // 非游戏主界面时的 升级面板的背景 非游戏主界面下设置为 不显示
    /// <summary>
    /// Enabled with the backdrop while the upgrade panel is open, so clicks cannot reach the plane
    /// screen behind it.
    /// </summary>
    public BoxCollider attBlockCollider;        //点击事件 BoxCollider

    /// <summary>
    /// Cached copies of the gold and diamond totals last written to the labels; ChangeCoins
    /// compares these with UIManager each frame.
    /// </summary>
    private int curCoins, c;      //金币
    private float coinsTime;      //金币显示

    private int curDiamonds, d;      //钻石
    private float diamondsTime;      //钻石显示

    private float addTime;      //攻击按钮的动画秒时
    private bool changeAdd;

    /// <summary>
    /// Forward clips indexed by the plane being moved to: moving right from plane 1 to 2 plays
    /// planeAnima1[2], "plane03".
    /// </summary>
    private string[] planeAnima1 = new string[4] { "plane01", "plane02", "plane03", "plane04" };
    /// <summary>
    /// Reverse clips indexed by the plane reached after moving left. Going from plane 2 to 1 plays
    /// planeAnima2[1], "plane03R", the reverse of the clip that moved into plane 2. Three entries
    /// suffice because moving left never lands on plane 3.
    /// </summary>
    private string[] planeAnima2 = new string[3] { "plane02R", "plane03R", "plane04R" };

    /// <summary>
    /// ////////////////升级飞机的界面
    /// </summary>

    public GameObject[] addAttButton;       // 添加属性功能的 按钮组

    public GameObject PowerfulUpgradeObj;       //强力升级按钮部分

    public UISprite[] upSprite01;        //底板
    public UISprite[] upSprite02;
    public UISprite[] upSprite03;
    public UILabel upLabel01;            //升级价格 Label
    public UILabel upLabel02;
    public UILabel upLabel03;

    public UISprite[] UpStars;       //升级后部分星级显示
    public UISprite[] UpStarsAfter;      //升级前部分星级显示
    public UISprite LevelAfter;      //升级后部分底板级数显示
    public UISprite LevelLater;      //升级前部分底板级数显示
    public UISprite Leveljiantou;        //升级箭头 级数显示

    public GameObject GreenArrowsObj;
    public UISprite GoldsSprite;     //升级花费的货币：大概2种 金币/钻子

    public GameObject UpPromptDotObj;     // 升级提示记数Obj  钻石/金币
    public GameObject[] SelectPlanesObj;  //选择飞机动画 时的2D物体隐藏集
    public AudioClip UpAudio;          //升级成功时的音效

    public UILabel UpPromptDotLable;     //升级提示的数量 升级次数上限替换 原 Lable

    public GameObject LevelMaxObj;       //属性等级到上限后 显示提示
    public GameObject BuyObj;            //属性升级按钮面板

    /// <summary>
    /// Remaining fire-upgrade steps for curPlane, fireAttFull - fireAtt. ChangeAtt writes it only
    /// for an unlocked plane, and because it is static, the last value stays visible across
    /// instances.
    /// </summary>
    public static int CanUpIndex;         //变量 检测升级提示数

    /// <summary>
    /// ////////////购买飞机展示面板上的 解锁钻石/金币其功能
    /// </summary>
    /// 
    public UISprite BuySprite;       //按钮上 货币的 Sprite
    public UISprite BuyBg;           //按钮上 背景的 Sprite
    public GameObject lockObj;

    public UILabel planePrice;           //购买飞机的 价格Label
    public GameObject yuanObj;
    public UISprite planePriceSprite;    //购买飞机的 货币Sprite
    /// <summary>
    /// Unlock prices indexed by plane. Confirm and BuyPlane charge index 1 in gold and index 2 in
    /// diamonds, and ChangeBuyButton displays those two. Plane 3's label uses fixed text, and plane
    /// 0 has no price branch.
    /// </summary>
    private int[] price = new int[4] { 0, 45000, 40, 15 };
    private float amount = 0;
    /// <summary>
    /// 切换飞机动画部分
    /// </summary>
    private bool nameAnimaRewind = false;       //切换飞机倒存

    /// <summary>
    /// Name of the clip CheckUIAnima watches; SelectPlaneAnimation and ChangePlane set it whenever
    /// they start a clip.
    /// </summary>
    private string planeAnima = "";         //飞机动画名

    private float p = 0;
    private float t = 0;
    bool CanPay;

    /// <summary>
    /// Takes one of two entry paths. After a lost game (UIManager.isGameFail) it opens the upgrade
    /// panel straight away and skips all camera and animation setup. Otherwise it finds the tagged
    /// animation objects, locks input, starts the entry clip and fills in every display for the
    /// starting plane.
    /// </summary>
    void Start()
    {
        select_plane = this;    //赋值
        // The labels are written once here; later changes, including the test-mode grant just
        // below, reach them through ChangeCoins in Update.
        curCoins = UIManager.golds;
        curDiamonds = UIManager.Diamonds;
        DiamondsLabel.text = curDiamonds.ToString();
        coinsLabel.text = curCoins.ToString();
        if (UIManager.UIManagerScript.isTest)
        {
            UIManager.AddDiamond(100000);
            UIManager.AddGold(100000);
        }
        //7.7改动新手礼包
        if (UIManager.planeUnlock[1] == 0)
        {
            // The new-player gift button is offered only while plane 1 is still locked; buying the
            // gift or plane 1 hides it again.
            NewHandGiftObj.SetActive(true);
        }
        if (UIManager.isGameFail)
        {
            // Hides the 2D plane-select objects so only the upgrade panel is visible over the
            // failure result.
            for (int i = 0; i < SelectPlanesObj.Length; i++)
            {
                SelectPlanesObj[i].SetActive(false);
            }
            ChangeAtt();
            // UIFocus must be UpAtt before AttPanel runs, because AttPanel branches on it. With
            // this focus it enables the backdrop and blocking collider and hides the back and
            // switch buttons.
            UIManager.UIFocus = "UpAtt";
            AttPanel();
        }
        else
        {
            RenderSettings.ambientLight = new Color(0.64f, 0.64f, 0.64f);
            UIManager.UIManagerScript.PlayMusic(0);//菜单背景音乐

            // The shared animation object is looked up only if UIManager does not already hold it,
            // and it is then kept on UIManager.
            if (UIManager.uiAnimaObj == null) UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
            uiAnimaCamera = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").GetComponent<TweenTransform>();
            CameraA = GameObject.FindGameObjectWithTag("CameraA").transform;
            // uiAnima has to be assigned before SelectPlaneAnimation, which cross-fades on it.
            uiAnima = UIManager.uiAnimaObj.GetComponent<Animation>();

            // Input stays locked until Update's state -1 sees the entry clip finish.
            UIManager.isClickButton = true;
            UIManager.UIFocus = "selectPlane";
            SelectPlaneAnimation();

            // These refreshes read the curPlane chosen by SelectPlaneAnimation just above, so they
            // must follow it.
            ChangeBuyButton();
            ChangePlaneName();   //进行初始化 飞机名字
            ChangePlaneFight();
            ChangePoint();
            ChangeAtt();
            ChangeArrow();
        }
    }

  
    /// <summary>
    /// Reset rewinds each tween to its start before it is enabled, so every call replays both from
    /// the beginning.
    /// </summary>
    private void PlayAnim01()
    {
        DownSprite.GetComponent<TweenScale>().Reset();
        UpSprite.GetComponent<TweenColor>().Reset();

        DownSprite.GetComponent<TweenScale>().enabled = true;
        UpSprite.GetComponent<TweenColor>().enabled = true;
    }
    /// <summary>
    /// Same replay pattern as PlayAnim01, applied to two position tweens.
    /// </summary>
    private void PlayAnim02()
    {
        ShuSprite.GetComponent<TweenPosition>().Reset();
        DiXiaSprite.GetComponent<TweenPosition>().Reset();

        ShuSprite.GetComponent<TweenPosition>().enabled = true;
        DiXiaSprite.GetComponent<TweenPosition>().enabled = true;
    }

    /// <summary>
    /// Chooses the starting plane and cross-fades the camera rig to it. On a normal visit
    /// (isGameBegin false), or when intFirstInstall is 1, it uses PCManager's currentPC. Otherwise
    /// it takes the first plane not yet unlocked, capped at 3. Example: planeUnlock {1, 1, 0, 0}
    /// stops at index 2 and plays "plane03"; with all four unlocked the loop ends at 4, which is
    /// capped to 3, giving "plane04".
    /// </summary>
    private void SelectPlaneAnimation()  //飞机动画部分
    {
        if (!UIManager.isGameBegin || UIManager.intFirstInstall == 1)
        {
           curPlane = PCManager.PCManagerScript.currentPC;
            curPlanePlusOne = curPlane + 1;
        }
        else
        {
            int curPlaneIndex = 0;
            for (; curPlaneIndex < UIManager.planeUnlock.Length; curPlaneIndex++)
            {
                if (UIManager.planeUnlock[curPlaneIndex] != 1)
                {
                    break;
                }
            }
            if (curPlaneIndex > 3)
            {
                curPlaneIndex = 3;
            }
            curPlane = curPlaneIndex;
            curPlanePlusOne = curPlaneIndex + 1;
        }
        // Cleared so that only the first entry after the game begins uses the first-locked-plane
        // rule.
        UIManager.isGameBegin = false;
        uiAnima.CrossFade("plane0" + curPlanePlusOne, 0.5f);
        // Stored so that CheckUIAnima, driven by Update, can tell when this clip ends.
        planeAnima = "plane0" + curPlanePlusOne;
    }


    /// <summary>
    /// Runs each time the object is enabled. Unity calls it before Start for an object that starts
    /// active, so this ChangeAtt uses whatever value the static curPlane already holds. The
    /// feedback panel is shown when isShowReception is set, at least two wins are counted and
    /// curLevelID is 1.
    /// </summary>
    void OnEnable()
    {
        if (UIManager.UIManagerScript.isShowReception && UIManager.UIManagerScript.wincount >= 2 && UIManager.curLevelID == 1)
        {
            opinionPanelObj.SetActive(true);
        }
        else
        {
            opinionPanelObj.SetActive(false);

            // Without VIP the visit counter rises, and the VIP offer opens once, on a visit after
            // the first, while isShowVip is still set; clearing isShowVip stops it appearing
            // again.
            if (!UIManager.UIManagerScript.isVip)
            {
                UIManager.UIManagerScript.joinCount++;
                if (UIManager.UIManagerScript.isShowVip && UIManager.UIManagerScript.joinCount > 1)
                {
                    VIPPanelObj.SetActive(true);
                    UIManager.UIManagerScript.isShowVip = false;
                }
                else
                {
                    VIPPanelObj.SetActive(false);
                }
            }
        }
        UIManager.UIManagerScript.WatchVideoGetAward(21, null, null);
        ChangeAtt();

        // Persists the counters and flags changed above.
        UIManager.UIManagerScript.SaveData();
    }

    //整体面板设置，升级之类
    void Update()
    {
        // VIP button visibility follows isVip every frame, so it disappears as soon as BuyVip sets
        // the flag.
        if (UIManager.UIManagerScript.isVip)
        {
            VIPBtnObj.SetActive(false);
        }
        else
        {
            VIPBtnObj.SetActive(true);
        }
        // Once both the rating and the feedback actions are done, the feedback panel is closed and
        // isShowReception cleared; while only one is done, its button switches to the "Black"
        // sprite.
        if (UIManager.UIManagerScript.ishaoping && UIManager.UIManagerScript.isopinion)
        {
            UIManager.UIManagerScript.isShowReception = false;
            opinionPanelObj.SetActive(false);
            UIManager.UIManagerScript.SaveData();
        }
        else if (UIManager.UIManagerScript.ishaoping)
        {
            haopingbtn.spriteName = "Black";
        }
        else if (UIManager.UIManagerScript.isopinion)
        {
            opinionBtn.spriteName = "Black";
        }

        // Polled every frame, so currency changes made anywhere show up in the labels.
        ChangeCoins();  //调用 货币变动

        // The state machine is skipped after a lost game, because Start's failure path never
        // assigns uiAnima or uiAnimaCamera.
        if (!UIManager.isGameFail)
        {
            switch (state)
            {
                //判断用户点击动作的状态机
                case -1:                                   //UIAnima 切换到 选飞机界面
                    // Leaves state -1 only on the frame CheckUIAnima reports the entry clip
                    // finished. At that point the panel appears, the name-animation flag is set
                    // and input is unlocked.
                    if (CheckUIAnima())
                    {
                        panel.localScale = Vector3.one;   //面板出现
                        Invoke("NameAnimaPlay", 0);       //名字位移 发动
                        state = 0;
                        UIManager.isClickButton = false;  //UIAnima 动画部分完成
                    }
                    break;
                case 0:                                    //普通画面
                    // Releases the lock taken by an arrow press when its switching clip ends. The
                    // buy button is refreshed every frame so it follows unlocks made by callbacks.
                    if (CheckUIAnima())
                    {
                        UIManager.isClickButton = false;
                    }
                    ChangeBuyButton();  //调用 购买按钮金币价格变动
                    break;

                case 2:                                    //切换到 选哪个级别那个画面
                    // The camera tween counts as finished once it is disabled. This object is then
                    // destroyed and the main menu is shown.
                    if (!uiAnimaCamera.enabled)
                    {
                        Destroy(gameObject);
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
                    }
                    break;
            }
        }
        // Escape is not handled here while the shop state is active.
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameShop)
        {
            return;
        }

        // Escape goes through ButtonMessage, so it is ignored while isClickButton is set. It maps
        // to Return on the plane list and to Return1 on the upgrade panel.
        if (UIManager.UIFocus == "selectPlane")
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                ButtonMessage("Return");
            }

        }
        else if (UIManager.UIFocus == "UpAtt")
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                ButtonMessage("Return1");
            }
        }

    }


    /// <summary>
    /// 属性面板切换
    /// </summary>
    void AttPanel()
    {
        // Toggle reverses the slide each call, so calls must alternate opening and closing, and
        // callers set UIFocus first. This branch is the close (focus back on selectPlane): it
        // hides the backdrop and collider and restores buttons 0 and 1.
        if (UIManager.UIFocus == "selectPlane")
        {
            attPanelTP.Toggle();
            attBlackSprite.enabled = false;
            attBlockCollider.enabled = false;
            NGUITools.SetActive(buttonObj[0], true);
            NGUITools.SetActive(buttonObj[1], true);
        }
        else
        {
            // Focus is UpAtt, so the panel is opening: the backdrop and collider cover the plane
            // screen and the back and switch buttons are hidden.
            attPanelTP.Toggle();
            attBlackSprite.enabled = true;
            attBlockCollider.enabled = true;
            NGUITools.SetActive(buttonObj[0], false);
            NGUITools.SetActive(buttonObj[1], false);
        }
    }

    //金币展现部分
    void ChangeCoins()
    {
        // Each label is rewritten only when its total differs from the cached one.
        if (curCoins != UIManager.golds)
        {
            curCoins = UIManager.golds;
            coinsLabel.text = curCoins.ToString();
        }

        if (curDiamonds != UIManager.Diamonds)
        {
            curDiamonds = UIManager.Diamonds;
            DiamondsLabel.text = curDiamonds.ToString();
        }
    }


    /// <summary>
    /// Rebuilds the upgrade panel for curPlane from PCManager's levels. For an unlocked plane with
    /// fireAttFull 5 and fireAtt 3, CanUpIndex is 2 and curDridIndex is 3, so UpStars gets three
    /// "star0" sprites, UpStarsAfter four, and the cost icon is "Diamond". It then sets the fire
    /// price, the three bar groups, the strong-upgrade button and a fresh plane display.
    /// </summary>
    void ChangeAtt()                                // 升级飞机后 更新整体面板显示
    {
        if (UIManager.planeUnlock[curPlane] == 1)     //当打开升级飞机界面时 进行判断是否可升级 并调整相应显示
        {
            CanUpIndex = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt;
            // Counts a full track as five steps, so curDridIndex is the number of steps already
            // taken.
            int curDridIndex = 5 - CanUpIndex;
            // With steps left, the buy panel and a count badge showing the remaining steps are
            // visible; at zero only the max-level notice is.
            if (CanUpIndex > 0)   /////////////////////////////////////升级显示面板部分
            {
                BuyObj.SetActive(true);
                UpPromptDotObj.SetActive(true);
                LevelMaxObj.SetActive(false);
                UpPromptDotLable.text = CanUpIndex.ToString();

            }
            else
            {
                BuyObj.SetActive(false);
                LevelMaxObj.SetActive(true);
                UpPromptDotObj.SetActive(false);
            }
            // UpStarsAfter gets one more "star0" than UpStars, so the two rows differ by exactly
            // one upgrade. UpStarsAfter must be at least as long as UpStars.
            for (int i = 0; i < UpStars.Length; i++)       //升级面板部分 提升后的星级显示和级数显示
            {
                if (i < curDridIndex)
                {
                    UpStars[i].spriteName = "star0";
                }
                else
                {
                    UpStars[i].spriteName = "star1";
                }
                if (i < curDridIndex + 1)
                {
                    UpStarsAfter[i].spriteName = "star0";
                }
                else
                {
                    UpStarsAfter[i].spriteName = "star1";
                }
            }

            // At five steps taken there is no next level, so the arrow is hidden and both level
            // plates use "UpedMax".
            if (curDridIndex < 5)
            {
                Leveljiantou.enabled = true;
                LevelAfter.spriteName = "UpAfter";
                LevelLater.spriteName = "UpLater";
            }
            else
            {
                Leveljiantou.enabled = false;
                LevelAfter.spriteName = "UpedMax";
                LevelLater.spriteName = "UpedMax";
            }

            // The currency icon follows the steps taken: 0 or 1 shows gold, 2 to 4 diamonds, and 5
            // hides the icon and price. This matches UpCommon1, which charges gold when
            // CurFireUpCurIndex (CanUpIndex - 1) is above 2, that is when curDridIndex is below 2.
            if (curDridIndex < 2)        //升级图标和价格显示部分的 各种情况
            {
                GoldsSprite.spriteName = "gold";
                GoldsSprite.enabled = true;
                upLabel01.enabled = true;
            }
            else if (curDridIndex < 5)
            {
                GoldsSprite.spriteName = "Diamond";
                GoldsSprite.enabled = true;
                upLabel01.enabled = true;
            }
            else
            {
                GoldsSprite.enabled = false;
                upLabel01.enabled = false;
            }
        }
        else
        {
            // A locked plane shows the buy panel with no badge or max notice, and CanUpIndex keeps
            // its previous value.
            BuyObj.SetActive(true);
            UpPromptDotObj.SetActive(false);
            LevelMaxObj.SetActive(false);
        }
        // This check runs for locked planes too, so the fire button and its price always follow
        // the stored levels.
        if (PCManager.PCManagerScript.pc[curPlane].fireAtt >= PCManager.PCManagerScript.pc[curPlane].fireAttFull)       //当属性达到飞机上限
        {
            NGUITools.SetActive(addAttButton[0], false);     //关闭添加火力的选项
        }
        else
        {
            NGUITools.SetActive(addAttButton[0], true);      //开启添加火力的选项

            // attUpCoins is indexed by steps left minus one: fireAttFull 5 with fireAtt 3 reads
            // attUpCoins[1], and the last step, from fireAtt 4, reads attUpCoins[0].
            int curIndex = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt - 1;
            upLabel01.text = PCManager.PCManagerScript.pc[curPlane].attUpCoins[curIndex].ToString();     //改变火力升级所需的金币或钻石
        }
        // Each bar is (level / 2 + curPlane + 0.5) / 9. Plane 1 at fireAtt 3 gives (1.5 + 1 + 0.5)
        // / 9 ≈ 0.33. Index 3 uses level + 1 while upgrades remain, giving 3.5 / 9 ≈ 0.39, and
        // index 4 uses the limit, so 5 gives 4 / 9 ≈ 0.44. At max, index 3 falls to the last
        // branch and shows the current level, and fire's limit decides the branch for dodge and
        // armor too.
        for (int i = 0; i < fire.Length; i++)
        {
            if (i == 3 && PCManager.PCManagerScript.pc[curPlane].fireAtt < PCManager.PCManagerScript.pc[curPlane].fireAttFull)    //如果火力开始上涨了 升级部分显示的变化
            {
                fire[i].fillAmount = (((PCManager.PCManagerScript.pc[curPlane].fireAtt + 1) / 2f) + curPlane + 0.5f) / 9f;
                dodge[i].fillAmount = (((PCManager.PCManagerScript.pc[curPlane].dodgeAtt + 1) / 2f) + curPlane + 0.5f) / 9f;
                armor[i].fillAmount = (((PCManager.PCManagerScript.pc[curPlane].armorAtt + 1) / 2f) + curPlane + 0.5f) / 9f;
            }
            else if (i == 4)
            {
                fire[i].fillAmount = ((PCManager.PCManagerScript.pc[curPlane].fireAttFull / 2f) + curPlane + 0.5f) / 9f;
                dodge[i].fillAmount = ((PCManager.PCManagerScript.pc[curPlane].dodgeAttFull / 2f) + curPlane + 0.5f) / 9f;
                armor[i].fillAmount = ((PCManager.PCManagerScript.pc[curPlane].armorAttFull / 2f) + curPlane + 0.5f) / 9f;
            }
            else
            {
                fire[i].fillAmount = ((PCManager.PCManagerScript.pc[curPlane].fireAtt / 2f) + curPlane + 0.5f) / 9f;
                dodge[i].fillAmount = ((PCManager.PCManagerScript.pc[curPlane].dodgeAtt / 2f) + curPlane + 0.5f) / 9f;
                armor[i].fillAmount = ((PCManager.PCManagerScript.pc[curPlane].armorAtt / 2f) + curPlane + 0.5f) / 9f;
            }
        }

        ///////飞机升级界面中部 飞机展示部分
        if (addAttButton[0].activeSelf)                 // 如果火力条 未满 则显示  强力升级按钮
        {
            NGUITools.SetActive(PowerfulUpgradeObj, true);
        }
        else
        {
            NGUITools.SetActive(PowerfulUpgradeObj, false);
        }

        // Destroy takes effect at the end of the frame, so for the rest of this frame the old copy
        // exists beside the new one.
        if (InstantiatePlaneShow != null)
        {
            Destroy(InstantiatePlaneShow);
        }
        InstantiatePlaneShow = Instantiate(PlaneShowObj);
        // Setting the parent keeps the world pose, so local position and scale are then reset to
        // put the copy at the panel's origin at unit scale.
        InstantiatePlaneShow.transform.parent = AddAttPanelObj.transform;
        InstantiatePlaneShow.transform.localPosition = Vector3.zero;
        InstantiatePlaneShow.transform.localScale = Vector3.one;

    }

    /// <summary>
    /// Two-step edge detector on planeAnima. The first call that sees the clip playing arms
    /// checkAnima; the first later call that sees it stopped disarms it and returns true, once per
    /// clip. If the clip is never seen playing, it never returns true.
    /// </summary>
    bool CheckUIAnima()     //飞机动画切换完毕机
    {
        if (!checkAnima)
        {
            if (uiAnima.IsPlaying(planeAnima))
            {
                checkAnima = true;
            }
        }
        else
        {
            if (!uiAnima.IsPlaying(planeAnima))
            {
                checkAnima = false;
                return true;
            }
        }
        return false;
    }

    void NameAnimaPlay()
    {
        playNameAnima = true;
    }


    /// <summary>
    /// Hides every star, then shows the first curPlane + 2: plane 0 gets two and plane 3 five.
    /// </summary>
    void ChangePlaneFight()  //飞机 性能显示
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < (curPlane + 2); i++)
        {
            Stars[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// All names are hidden first, so only the one at curPlane ends up active.
    /// </summary>
    void ChangePlaneName()  //名字切换
    {
        for (int i = 0; i < planeName.Length; i++)
        {
            planeName[i].gameObject.SetActive(false);
        }

        planeName[curPlane].gameObject.SetActive(true);
    }

    /// <summary>
    /// Every dot is reset to "blackPoint" before curPlane's is lit, so only one dot shows as
    /// selected.
    /// </summary>
    void ChangePoint()      //页面底部圆点的选中标示
    {
        for (int i = 0; i < Point.Length; i++)
        {
            Point[i].spriteName = "blackPoint";
        }
        Point[curPlane].spriteName = "lightPoint";
    }

    //购买按钮设置
    void ChangeBuyButton()
    {
        // For an unlocked plane the button becomes the yellow "Strengthen" button with no lock,
        // price or currency icon. MakePixelPerfect resizes the sprite to its new image.
        if (UIManager.planeUnlock[curPlane] == 1)    //改显示购买的按钮
        {
            BuyBg.spriteName = "yellow";
            BuyBg.MakePixelPerfect();    //进行 Sprite 自身大小适应的转变
            BuySprite.spriteName = "Strengthen";      //属性升级按钮变换
            lockObj.SetActive(false);
            NGUITools.SetActive(planePrice.gameObject, false);        //属性升级按钮中 价格隐藏
            NGUITools.SetActive(planePriceSprite.gameObject, false);
            yuanObj.SetActive(false);
        }
        else
        {
            // For a locked plane: plane 1 shows price[1] with a gold icon, plane 2 shows price[2]
            // with a diamond icon, and plane 3 shows fixed text with yuanObj in place of an icon.
            // Plane 0 gets no price text, only the shared green "buy" look below.
            if (curPlane == 1)   //查检飞机类型
            {
                planePrice.text = price[curPlane].ToString();
                planePriceSprite.spriteName = "gold";
                NGUITools.SetActive(planePriceSprite.gameObject, true);
                yuanObj.SetActive(false);
            }
            else if (curPlane == 2)
            {
                planePrice.text = price[curPlane].ToString();
                planePriceSprite.spriteName = "Diamond";
                NGUITools.SetActive(planePriceSprite.gameObject, true);
                yuanObj.SetActive(false);
            }
            else if (curPlane == 3)
            {
                planePrice.text = 25.99 + "";
                NGUITools.SetActive(planePriceSprite.gameObject, false);
                yuanObj.SetActive(true);
            }
            BuyBg.spriteName = "green";
            BuyBg.MakePixelPerfect();
            BuySprite.spriteName = "buy";
            lockObj.SetActive(true);
            NGUITools.SetActive(planePrice.gameObject, true);
        }
    }

    /// <summary>
    /// Starts the switching clip for the already-updated curPlane, the reverse clip when moving
    /// left, and records it in planeAnima so Update's state 0 can release the input lock when it
    /// ends. Then it rebuilds the upgrade panel for the new plane.
    /// </summary>
    void ChangePlane(bool Rewind)
    {
        if (Rewind)
        {
            uiAnima.Play(planeAnima2[curPlane]);
            planeAnima = planeAnima2[curPlane];
        }
        else
        {
            uiAnima.Play(planeAnima1[curPlane]);
            planeAnima = planeAnima1[curPlane];
        }
        ChangeAtt();
    }

    /// <summary>
    /// Hides the left arrow at plane 0 and the right arrow at plane 3. Both tweens are reset in
    /// every case, so the arrow motion restarts after each switch.
    /// </summary>
    void ChangeArrow()     //设置两侧的箭头的隐藏显示
    {
        if (curPlane == 0)
        {
            arrowObj[0].SetActive(false);
            arrowTP[0].Reset();
        }
        else
        {
            arrowObj[0].SetActive(true);
            arrowTP[0].Reset();
        }
        if (curPlane == 3)
        {
            arrowObj[1].SetActive(false);
            arrowTP[1].Reset();
        }
        else
        {
            arrowObj[1].SetActive(true);
            arrowTP[1].Reset();
        }
    }


    /// <summary>
    /// Clears the input lock and empties curButton.
    /// </summary>
    void AnimaFinish()      //返回按钮 动画播放之后播放
    {
        UIManager.isClickButton = false;
        curButton = "";
    }

    /// <summary>
    /// Requests a rewarded video with id -1; the callback passed here adds 2 diamonds and saves.
    /// </summary>
    void WatchVideoGetAward()
    {
        UIManager.UIManagerScript.WatchVideoGetAward(-1, () =>
        {
            UIManager.AddDiamond(2);
            UIManager.UIManagerScript.SaveData();
        });
    }

    /// <summary>
    /// Last name handled by ButtonMessage; it starts as "init" and AnimaFinish empties it.
    /// </summary>
    string curButton = "init";

    /// <summary>
    /// Single entry point for button presses and Escape, dispatched by name. Nothing runs while
    /// UIManager.isClickButton is set. Otherwise the name is stored in curButton and handled, and
    /// SaveData runs afterwards for every name, including names with no case.
    /// </summary>
    void ButtonMessage(string name)    // 按钮回复动作判断
    {
        if (UIManager.isClickButton)
        {
            return;
        }

        curButton = name;
        switch (curButton)
        {
            // The rating and feedback actions run once each; the flags they set are what Update
            // watches to grey out their buttons and close the panel.
            case "haoping":
                if (!UIManager.UIManagerScript.ishaoping)
                {
                    GMGSDK.jumpToGP();
                    UIManager.UIManagerScript.ishaoping = true;
                }
                break;
            case "OpinionOK":
                if (!UIManager.UIManagerScript.isopinion)
                {
                    GMGSDK.showComplaintDialog();
                    UIManager.UIManagerScript.isopinion = true;
                }
                break;
            case "exitOpinionPanel":
                opinionPanelObj.SetActive(false);
                break;
            case "VIP":
                VIPPanelObj.SetActive(true);
                break;
            // Starts the VIP purchase by buildType; in the ADS build a successful payment calls
            // BuyVip.
            case "Get":
                if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(6, gameObject, "BuyPlane1");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy10, ItemIdEnum.buy10, (payResult) =>
                    {
                        if (payResult)
                        {
                            BuyVip();
                        }
                    });
                }
                break;
            case "exit":
                VIPPanelObj.SetActive(false);
                break;
            case "video":
                Debug.Log("观看视频");
                WatchVideoGetAward();
                break;
            // Locks input before switching; Update's state 0 unlocks it when the clip ends. At the
            // last plane nothing moves, so the lock is released at once. The arrows are refreshed
            // either way.
            case "HintArrowsR":          //切换飞机 小箭头的右
                if (UIManager.UIFocus == "selectPlane")
                {
                    UIManager.isClickButton = true;
                    if (curPlane < 3)
                    {
                        curPlane++;
                        ChangePlane(false);
                        ChangePlaneName();
                        ChangePlaneFight();
                        ChangePoint();
                    }
                    else
                    {
                        UIManager.isClickButton = false;
                    }
                    ChangeArrow();
                }
                break;
            case "HintArrowsL":          //切换飞机 小箭头的左
                // Mirror of the right arrow: it stops at plane 0 and plays the reverse clip.
                if (UIManager.UIFocus == "selectPlane")
                {
                    UIManager.isClickButton = true;
                    if (curPlane > 0)
                    {
                        curPlane--;
                        ChangePlane(true);
                        ChangePlaneName();
                        ChangePlaneFight();
                        ChangePoint();
                    }
                    else
                    {
                        UIManager.isClickButton = false;
                    }

                    ChangeArrow();
                }
                break;
            // After a lost game this returns to the failure menu and removes the screen.
            // Otherwise, from the upgrade panel, focus goes back to selectPlane before AttPanel so
            // that AttPanel takes its closing branch.
            case "Return1":
                if (UIManager.isGameFail)
                {
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameFail);
                    Destroy(gameObject);
                }
                else if (UIManager.UIFocus == "UpAtt")
                {
                    UIManager.UIFocus = "selectPlane";
                    for (int i = 0; i < SelectPlanesObj.Length; i++)
                    {
                        SelectPlanesObj[i].SetActive(true);
                    }
                    AttPanel();
                }
                break;
            case "Return":
                {
                    // Input stays locked for the rest of this object's life. The camera tween
                    // starts from the UI camera's current pose, copied into CameraA, every child
                    // is hidden, and state 2 makes Update destroy the object and open the main
                    // menu when the tween ends.
                    if (UIManager.UIFocus == "selectPlane")    //从选飞机界面 返回选级别界面
                    {

                        if (UIManager.UIManagerScript.curGiftObj)
                        {
                            Destroy(UIManager.UIManagerScript.curGiftObj.gameObject);
                        }
                        UIManager.isClickButton = true;
                        CameraA.position = uiAnimaCamera.transform.position;
                        CameraA.rotation = uiAnimaCamera.transform.rotation;
                        uiAnimaCamera.from = CameraA;
                        NGUITools.SetActiveChildren(gameObject, false);
                        uiAnimaCamera.Reset();                 //调用Tween 归初
                        uiAnimaCamera.enabled = true;
                        state = 2;
                    }
                }
                break;
            // An unlocked plane becomes PCManager's currentPC and the menu moves to level
            // selection. Locked planes 1 and 2 are charged price[curPlane] in gold or diamonds,
            // and a true result from LessGold or LessDiamonds counts as paid and leads straight to
            // level selection. Otherwise, and always for plane 3, a real-money purchase is
            // offered; a locked plane 0 does nothing.
            case "Confirm":
                if (UIManager.UIFocus == "selectPlane")
                {
                    if (UIManager.planeUnlock[curPlane] == 1)
                    {
                        UIManager.isClickButton = true;
                        PCManager.PCManagerScript.currentPC = curPlane;
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
                    }
                    else
                    {
                        if (curPlane == 1 || curPlane == 2)
                        {
                            #region//武器解锁可用/不可用 检测
                            if (curPlane == 1)
                            {
                                if (UIManager.LessGold(price[curPlane]))
                                {
                                    CanPay = true;
                                }
                                else
                                {
                                    CanPay = false;
                                }
                            }
                            else if (curPlane == 2)
                            {
                                if (UIManager.LessDiamonds(price[curPlane]))
                                {
                                    CanPay = true;
                                }
                                else
                                {
                                    CanPay = false;
                                }
                            }
                            #endregion
                            #region//可用
                            if (CanPay)
                            {
                                UIManager.planeUnlock[curPlane] = 1;
                                ChangeBuyButton();  // 改按鈕
                                ChangeAtt();        // 改變文字物件
                                UIManager.UIManagerScript.SaveData();
                                UIManager.isClickButton = true;
                                PCManager.PCManagerScript.currentPC = curPlane;
                                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
                            }
                            #endregion
                            #region//不可用
                            else
                            {
                                if (curPlane == 1)
                                {
                                    // Purchase flow shared by the paid actions in this class.
                                    // Nothing is offered unless activateTip is 0. When SDKAffirm
                                    // is "0", a confirmation dialog names a handler ending in a or
                                    // A, which starts the purchase on a Positive answer. Otherwise
                                    // the purchase starts at once by buildType, and success calls
                                    // the reward method with "Positive". Any build type other than
                                    // the two checked does nothing.
                                    if (UIManager.activateTip == 0)
                                    {
                                        if (UIManager.SDKAffirm == "0")
                                        {
                                            Message.TipDialog("购买飞机", "花费5元", gameObject, "BuyPlane1a");
                                        }
                                        else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                                        {
                                            PaymentUnityDemo.Buy(6, gameObject, "BuyPlane1");
                                        }
                                        else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                                        {
                                            Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                                            {
                                                if (payResult)
                                                {
                                                    BuyPlane1("Positive");
                                                }
                                            });

                                        }
                                    }
                                    else
                                    {
                                        UIManager.SetMessage("游戏未激活,功能未开启");
                                    }
                                }
                                else if (curPlane == 2)
                                {
                                    if (UIManager.activateTip == 0)
                                    {
                                        if (UIManager.SDKAffirm == "0")
                                        {
                                            Message.TipDialog("购买飞机", "花费5元", gameObject, "BuyPlane2a");
                                        }
                                        else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                                        {
                                            PaymentUnityDemo.Buy(2, gameObject, "BuyPlane2");
                                        }
                                        else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                                        {
                                            Payment.Instance.StartBuyItem(ItemIdEnum.buy02, ItemIdEnum.buy02, (payResult) =>
                                            {
                                                if (payResult)
                                                {
                                                    BuyPlane2("Positive");
                                                }
                                            });
                                        }
                                    }
                                    else
                                    {
                                        UIManager.SetMessage("游戏未激活,功能未开启");
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (curPlane == 3)
                        {
                            if (UIManager.activateTip == 0)
                            {
                                if (UIManager.SDKAffirm == "0")
                                {
                                    Message.TipDialog("购买飞机", "购买最强飞机！花费6元", gameObject, "BuyPlane3a");

                                }
                                else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                                {
                                    PaymentUnityDemo.Buy(11, gameObject, "BuyPlane3");
                                }
                                else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                                {
                                    Payment.Instance.StartBuyItem(ItemIdEnum.buy11, ItemIdEnum.buy11, (payResult) =>
                                    {
                                        if (payResult)
                                        {
                                            BuyPlane3("Positive");
                                        }
                                    });

                                }
                            }
                            else
                            {
                                UIManager.SetMessage("游戏未激活,功能未开启");
                            }
                        }
                    }
                }
                break;
            case "Buy":
                // Buy and Lock both run BuyPlane: it opens the upgrade panel for an unlocked plane
                // and tries to buy a locked one.
                BuyPlane();                                                     //按钮转移后 取消锚定直接付款
                break;
            case "BuyGift":                                           // 飞机面板中 新手礼包按钮
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("购买新手礼包", "花费3元", gameObject, "BuyNewHandGiftA");
                    }
                    else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                    {
                        PaymentUnityDemo.Buy(12, gameObject, "BuyNewHandGift");
                    }
                    else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                    {
                        Payment.Instance.StartBuyItem(ItemIdEnum.buy12, ItemIdEnum.buy12, (payResult) =>
                        {
                            if (payResult)
                            {
                                BuyNewHandGift("Positive");
                            }
                        });
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启");
                }
                break;
            case "CloseGiftPlane":
                NewHandGiftPlaneObj.SetActive(false);
                break;
            case "NewHandGift":
                NewHandGiftPlaneObj.SetActive(true);
                break;
            case "Lock":
                BuyPlane();
                break;
            // All three currency buttons lock input and switch to the shop, where Update ignores
            // Escape.
            case "Pay":
                UIManager.isClickButton = true;
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                break;
            case "Coins":
                UIManager.isClickButton = true;
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                break;
            case "Diamond":
                UIManager.isClickButton = true;
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                break;
            case "UpCommon1":
                // Index of the next fire upgrade in attUpCoins (steps left minus one). ChangeAtt
                // hides the fire button at max level, where this would be -1. Above 2, the first
                // two steps of a five-step track, the price is taken in gold, otherwise in
                // diamonds.
                int CurFireUpCurIndex = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt - 1;
                bool AffordUpCommon;
                if (CurFireUpCurIndex > 2)
                {
                    if (UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[CurFireUpCurIndex]))
                    {
                        AffordUpCommon = true;
                    }
                    else
                    {
                        AffordUpCommon = false;
                    }
                }
                else
                {
                    if (UIManager.LessDiamonds(PCManager.PCManagerScript.pc[curPlane].attUpCoins[CurFireUpCurIndex]))
                    {
                        AffordUpCommon = true;
                    }
                    else
                    {
                        AffordUpCommon = false;
                    }
                }
                #region//能买的情况
                // A paid upgrade raises fire, dodge and armor by one together; only fire is
                // compared with its limit anywhere in this class.
                if (AffordUpCommon)
                {
                    PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;  //火力升级
                    PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
                    PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;
                    if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);            //升级音效
                    ChangeAtt();            //刷新显示物件
                    UIManager.UIManagerScript.SaveData();
                }
                #endregion
                #region//不能币的情况
                else
                {
                    // When the player cannot pay, the real-money offer depends on the next step: 4
                    // and 3 use the UpCommonGold handlers, and 2, 1 and 0 the UpCommonDiamonds
                    // handlers, each with its own item.
                    if (CurFireUpCurIndex == 4)      // 分飞机级数 不同价格提示
                    {
                        if (UIManager.activateTip == 0)
                        {
                            if (UIManager.SDKAffirm == "0")
                            {
                                Message.TipDialog("强力升级", "超强提升", gameObject, "UpCommonGold1A");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                            {
                                PaymentUnityDemo.Buy(6, gameObject, "UpCommonGold1");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                            {
                                Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                                {
                                    if (payResult)
                                    {
                                        UpCommonGold1("Positive");
                                    }
                                });

                            }
                        }
                        else
                        {
                            UIManager.SetMessage("游戏未激活,功能未开启");
                        }
                    }
                    else if (CurFireUpCurIndex == 3)
                    {
                        if (UIManager.activateTip == 0)
                        {
                            if (UIManager.SDKAffirm == "0")
                            {
                                Message.TipDialog("强力升级", "超强提升", gameObject, "UpCommonGold2A");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                            {
                                PaymentUnityDemo.Buy(6, gameObject, "UpCommonGold2");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                            {
                                Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                                {
                                    if (payResult)
                                    {
                                        UpCommonGold2("Positive");
                                    }
                                });

                            }
                        }
                        else
                        {
                            UIManager.SetMessage("游戏未激活,功能未开启");
                        }
                    }
                    else if (CurFireUpCurIndex == 2)
                    {
                        if (UIManager.activateTip == 0)
                        {
                            if (UIManager.SDKAffirm == "0")
                            {
                                Message.TipDialog("强力升级", "超强提升", gameObject, "UpCommonDiamonds30A");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                            {
                                PaymentUnityDemo.Buy(1, gameObject, "UpCommonDiamonds30");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                            {
                                Payment.Instance.StartBuyItem(ItemIdEnum.buy01, ItemIdEnum.buy01, (payResult) =>
                                {
                                    if (payResult)
                                    {
                                        UpCommonDiamonds30("Positive");
                                    }
                                });

                            }
                        }
                        else
                        {
                            UIManager.SetMessage("游戏未激活,功能未开启");
                        }
                    }
                    else if (CurFireUpCurIndex == 1)
                    {
                        if (UIManager.activateTip == 0)
                        {
                            if (UIManager.SDKAffirm == "0")
                            {
                                Message.TipDialog("强力升级", "超强提升", gameObject, "UpCommonDiamonds50A");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                            {
                                PaymentUnityDemo.Buy(2, gameObject, "UpCommonDiamonds50");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                            {
                                Payment.Instance.StartBuyItem(ItemIdEnum.buy02, ItemIdEnum.buy02, (payResult) =>
                                {
                                    if (payResult)
                                    {
                                        UpCommonDiamonds50("Positive");
                                    }
                                });

                            }
                        }
                        else
                        {
                            UIManager.SetMessage("游戏未激活,功能未开启");
                        }
                    }
                    else if (CurFireUpCurIndex == 0)
                    {
                        if (UIManager.activateTip == 0)
                        {
                            if (UIManager.SDKAffirm == "0")
                            {
                                Message.TipDialog("强力升级", "超强提升", gameObject, "UpCommonDiamonds80A");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                            {
                                PaymentUnityDemo.Buy(3, gameObject, "UpCommonDiamonds80");
                            }
                            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                            {
                                Payment.Instance.StartBuyItem(ItemIdEnum.buy03, ItemIdEnum.buy03, (payResult) =>
                                {
                                    if (payResult)
                                    {
                                        UpCommonDiamonds80("Positive");
                                    }
                                });

                            }
                        }
                        else
                        {
                            UIManager.SetMessage("游戏未激活,功能未开启");
                        }
                    }
                }
                #endregion
                break;
            // Offers the upgrade that sets all three attributes to their limits through
            // PowerfulUpgradeMessage. The direct path requests item 7 or buy07, while the dialog
            // path, PowerfulUpgradeMessage1, requests item 11 or buy11.
            case "PowerfulUpgrade":    // 强力升级 付费方式
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("一键升级", "无视极限,超越极限.一键强化登天！花费10元", gameObject, "PowerfulUpgradeMessage1");
                    }
                    else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                    {
                        PaymentUnityDemo.Buy(7, gameObject, "PowerfulUpgradeMessage");
                    }
                    else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                    {
                        Payment.Instance.StartBuyItem(ItemIdEnum.buy07, ItemIdEnum.buy07, (payResult) =>
                        {
                            if (payResult)
                            {
                                PowerfulUpgradeMessage("Positive");
                            }
                        });

                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启");
                }
                break;
        }
        UIManager.UIManagerScript.SaveData();
    }

    /// <summary>
    /// Uses the same currency check as Confirm but stays on this screen. An unlocked plane opens
    /// the upgrade panel: focus is set to UpAtt before AttPanel, the plane-select objects are
    /// hidden and video reward id 22 is requested. A plane bought with gold or diamonds is unlocked
    /// in place, refreshed, and input is released.
    /// </summary>
    void BuyPlane()      // 付费方式
    {
        if (UIManager.UIFocus == "selectPlane")
        {
            if (UIManager.planeUnlock[curPlane] == 1)      //如果 飞机已开启 则 直接转到维修界面
            {
                UIManager.UIFocus = "UpAtt";

                for (int i = 0; i < SelectPlanesObj.Length; i++)
                {
                    SelectPlanesObj[i].SetActive(false);
                }

                AttPanel();
                UIManager.UIManagerScript.WatchVideoGetAward(22, null, null);
            }
            else
            {
                if (curPlane == 1 || curPlane == 2)     //如果 飞机未开启 按不同的飞机用不同的币来购买
                {
                    #region//武器解锁可用/不可用 检测
                    if (curPlane == 1)
                    {
                        if (UIManager.LessGold(price[curPlane]))
                        {
                            CanPay = true;
                            // The gift button is hidden on the gold path for plane 1, since
                            // BuyNewHandGift also unlocks plane 1.
                            NewHandGiftObj.SetActive(false);
                        }
                        else
                        {
                            CanPay = false;
                        }
                    }
                    else if (curPlane == 2)
                    {
                        if (UIManager.LessDiamonds(price[curPlane]))
                        {
                            CanPay = true;
                        }
                        else
                        {
                            CanPay = false;
                        }
                    }
                    #endregion
                    #region//可用
                    if (CanPay)
                    {
                        UIManager.planeUnlock[curPlane] = 1;
                        ChangeBuyButton();  // 改按鈕
                        if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);
                        ChangeAtt();        // 改變文字物件
                        // Released here because no menu change follows on this path.
                        UIManager.isClickButton = false;
                        UIManager.UIManagerScript.SaveData();
                    }
                    #endregion
                    #region//不可用
                    else
                    {
                        if (curPlane == 1)
                        {
                            if (UIManager.activateTip == 0)
                            {
                                if (UIManager.SDKAffirm == "0")
                                {
                                    Message.TipDialog("购买飞机", "花费5元", gameObject, "BuyPlane1a");
                                }
                                else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                                {
                                    PaymentUnityDemo.Buy(6, gameObject, "BuyPlane1");
                                }
                                else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                                {
                                    Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                                    {
                                        if (payResult)
                                        {
                                            BuyPlane1("Positive");
                                        }
                                    });

                                }
                            }
                            else
                            {
                                UIManager.SetMessage("游戏未激活,功能未开启");
                            }
                        }
                        else if (curPlane == 2)
                        {
                            if (UIManager.activateTip == 0)
                            {
                                if (UIManager.SDKAffirm == "0")
                                {
                                    Message.TipDialog("购买飞机", "花费5元", gameObject, "BuyPlane2a");
                                }
                                else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                                {
                                    PaymentUnityDemo.Buy(2, gameObject, "BuyPlane2");
                                }
                                else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                                {
                                    Payment.Instance.StartBuyItem(ItemIdEnum.buy02, ItemIdEnum.buy02, (payResult) =>
                                    {
                                        if (payResult)
                                        {
                                            BuyPlane2("Positive");
                                        }
                                    });

                                }
                            }
                            else
                            {
                                UIManager.SetMessage("游戏未激活,功能未开启");
                            }
                        }
                    }
                    #endregion
                }
                else if (curPlane == 3)
                {
                    if (UIManager.activateTip == 0)
                    {
                        if (UIManager.SDKAffirm == "0")
                        {
                            Message.TipDialog("购买飞机", "购买最强飞机！花费8元", gameObject, "BuyPlane3a");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(11, gameObject, "BuyPlane3");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy11, ItemIdEnum.buy11, (payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyPlane3("Positive");
                                }
                            });

                        }
                    }
                    else
                    {
                        UIManager.SetMessage("游戏未激活,功能未开启");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Success handler for the strong upgrade. It acts on curPlane as it is when the callback runs:
    /// it sets fire, dodge and armor to their limits, records achievement 7, plays the sound if
    /// music is on, refreshes and saves.
    /// </summary>
    void PowerfulUpgradeMessage(string result)
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(7);
            PCManager.PCManagerScript.pc[curPlane].fireAtt = PCManager.PCManagerScript.pc[curPlane].fireAttFull;
            PCManager.PCManagerScript.pc[curPlane].dodgeAtt = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull;
            PCManager.PCManagerScript.pc[curPlane].armorAtt = PCManager.PCManagerScript.pc[curPlane].armorAttFull;
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);
            ChangeAtt();
            UIManager.UIManagerScript.SaveData();
        }
    }

    /// <summary>
    /// Dialog answer handler: a Positive answer starts the same reward through item 11 or buy11.
    /// </summary>
    void PowerfulUpgradeMessage1(string result)    //确定购买强力升级
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(11, gameObject, "PowerfulUpgradeMessage");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy11, ItemIdEnum.buy11, (payResult) =>
                {
                    if (payResult)
                    {
                        PowerfulUpgradeMessage("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Success handler for the offer at step index 4. It adds 97000 gold and raises all three
    /// attributes of curPlane, as it is when the callback runs, by one.
    /// </summary>
    void UpCommonGold1(string result)
    {
        if (result == "Positive")
        {
            UIManager.AddGold(97000);
            UIManager.ChangeAchievement(7);
            PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;      //升级文本显示
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);            //升级音效
            ChangeAtt();            //刷新显示物件
            UIManager.UIManagerScript.SaveData();
        }
    }
    /// <summary>
    /// Dialog answer handler: a Positive answer starts the item 6 or buy06 purchase that ends in
    /// UpCommonGold1.
    /// </summary>
    void UpCommonGold1A(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(6, gameObject, "UpCommonGold1");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                {
                    if (payResult)
                    {
                        UpCommonGold1("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Success handler for the offer at step index 3: it adds 94000 gold and raises all three
    /// attributes of curPlane by one.
    /// </summary>
    void UpCommonGold2(string result)
    {
        if (result == "Positive")
        {
            UIManager.AddGold(94000);
            UIManager.ChangeAchievement(7);
            PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;      //升级文本显示
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);            //升级音效
            ChangeAtt();            //刷新显示物件
            UIManager.UIManagerScript.SaveData();
        }
    }
    /// <summary>
    /// Dialog answer handler leading to UpCommonGold2 through item 6 or buy06.
    /// </summary>
    void UpCommonGold2A(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(6, gameObject, "UpCommonGold2");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                {
                    if (payResult)
                    {
                        UpCommonGold2("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Success handler for the offer at step index 2: it raises all three attributes of curPlane by
    /// one and grants no currency.
    /// </summary>
    void UpCommonDiamonds30(string result)
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(7);
            PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;      //升级文本显示
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);            //升级音效
            ChangeAtt();            //刷新显示物件
            UIManager.UIManagerScript.SaveData();
        }
    }
    /// <summary>
    /// Dialog answer handler leading to UpCommonDiamonds30 through item 1 or buy01.
    /// </summary>
    void UpCommonDiamonds30A(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(1, gameObject, "UpCommonDiamonds30");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy01, ItemIdEnum.buy01, (payResult) =>
                {
                    if (payResult)
                    {
                        UpCommonDiamonds30("Positive");
                    }
                });

            }

        }
    }

    /// <summary>
    /// Success handler for the offer at step index 1: it adds 10 diamonds and raises all three
    /// attributes of curPlane by one.
    /// </summary>
    void UpCommonDiamonds50(string result)
    {
        if (result == "Positive")
        {
            UIManager.AddDiamond(10);
            UIManager.ChangeAchievement(7);
            PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;      //升级文本显示
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);            //升级音效
            ChangeAtt();            //刷新显示物件
            UIManager.UIManagerScript.SaveData();
        }
    }
    /// <summary>
    /// Dialog answer handler leading to UpCommonDiamonds50 through item 2 or buy02.
    /// </summary>
    void UpCommonDiamonds50A(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(2, gameObject, "UpCommonDiamonds50");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy02, ItemIdEnum.buy02, (payResult) =>
                {
                    if (payResult)
                    {
                        UpCommonDiamonds50("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Success handler for the offer at step index 0, the last step: it adds 20 diamonds and raises
    /// all three attributes of curPlane by one.
    /// </summary>
    void UpCommonDiamonds80(string result)
    {
        if (result == "Positive")
        {
            UIManager.AddDiamond(20);
            UIManager.ChangeAchievement(7);
            PCManager.PCManagerScript.pc[curPlane].fireAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].dodgeAtt += 1;
            PCManager.PCManagerScript.pc[curPlane].armorAtt += 1;      //升级文本显示
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);            //升级音效
            ChangeAtt();            //刷新显示物件
            UIManager.UIManagerScript.SaveData();
        }
    }
    /// <summary>
    /// Dialog answer handler leading to UpCommonDiamonds80 through item 3 or buy03.
    /// </summary>
    void UpCommonDiamonds80A(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(3, gameObject, "UpCommonDiamonds80");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy03, ItemIdEnum.buy03, (payResult) =>
                {
                    if (payResult)
                    {
                        UpCommonDiamonds80("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Grants 10000 gold and 30 diamonds, sets the VIP flag both through the SDK call and on
    /// UIManager (which hides the VIP button from the next Update), closes the panel, shows the
    /// first success message and saves.
    /// </summary>
    void BuyVip()
    {
        UIManager.AddGold(10000);
        UIManager.AddDiamond(30);
        GMGSDK.SetIsVIP(true);
        VIPPanelObj.SetActive(false);
        UIManager.UIManagerScript.isVip = true;
        UIManager.SetMessage(UIManager.BuySuccced[0]);
        UIManager.UIManagerScript.SaveData();
    }

    /// <summary>
    /// Unlocks curPlane as it is when the callback runs, not a fixed plane 1. It adds 55000 gold,
    /// hides the new-player gift button, refreshes the displays, saves and releases the input lock.
    /// </summary>
    void BuyPlane1(string result)   //荒漠飞机解锁方式 5P/15D
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(7);
            UIManager.planeUnlock[curPlane] = 1;
            UIManager.AddGold(55000);
            ChangeBuyButton();  // 改按鈕
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);
            NewHandGiftObj.SetActive(false);
            ChangeAtt();        //是否代表這塑飛機已經解鎖
            UIManager.UIManagerScript.SaveData();
            UIManager.isClickButton = false;
        }
    }
    /// <summary>
    /// Dialog answer handler: a Positive answer starts the item 6 or buy06 purchase that ends in
    /// BuyPlane1.
    /// </summary>
    void BuyPlane1a(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(6, gameObject, "BuyPlane1");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, (payResult) =>
                {
                    if (payResult)
                    {
                        BuyPlane1("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Unlocks curPlane as it is when the callback runs, adds 20 diamonds, refreshes, saves and
    /// releases the input lock.
    /// </summary>
    void BuyPlane2(string result)
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(7);
            UIManager.planeUnlock[curPlane] = 1;
            UIManager.AddDiamond(20);
            ChangeBuyButton();  // 改按鈕
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);
            ChangeAtt();        //是否代表這塑飛機已經解鎖
            UIManager.UIManagerScript.SaveData();
            UIManager.isClickButton = false;
        }
    }
    /// <summary>
    /// Dialog answer handler leading to BuyPlane2 through item 2 or buy02.
    /// </summary>
    void BuyPlane2a(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(2, gameObject, "BuyPlane2");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy02, ItemIdEnum.buy02, (payResult) =>
                {
                    if (payResult)
                    {
                        BuyPlane2("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Unlocks curPlane as it is when the callback runs, with no currency bonus, then refreshes,
    /// saves and releases the input lock.
    /// </summary>
    void BuyPlane3(string result)
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(7);
            UIManager.planeUnlock[curPlane] = 1;
            ChangeBuyButton();  // 改按鈕
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);
            ChangeAtt();        //是否代表這塑飛機已經解鎖
            UIManager.UIManagerScript.SaveData();
            UIManager.isClickButton = false;
        }
    }
    /// <summary>
    /// Dialog answer handler leading to BuyPlane3 through item 11 or buy11.
    /// </summary>
    void BuyPlane3a(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(11, gameObject, "BuyPlane3");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy11, ItemIdEnum.buy11, (payResult) =>
                {
                    if (payResult)
                    {
                        BuyPlane3("Positive");
                    }
                });

            }
        }
    }

    /// <summary>
    /// Unlocks plane 1 directly, whatever curPlane is, and adds 3 to skillNum entries 0 and 1. It
    /// records achievement 5, closes both gift objects, refreshes, saves and releases the input
    /// lock.
    /// </summary>
    void BuyNewHandGift(string result)
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(5);
            UIManager.planeUnlock[1] = 1;
            UIManager.skillNum[0]+=3;
            UIManager.skillNum[1] += 3;
            if (UIManager.playMusic) NGUITools.PlaySound(UpAudio);
            NewHandGiftPlaneObj.SetActive(false);
            NewHandGiftObj.SetActive(false);
            ChangeAtt();        //是否代表這塑飛機已經解鎖
            UIManager.UIManagerScript.SaveData();
            UIManager.isClickButton = false;
        }
    }
    /// <summary>
    /// Dialog answer handler leading to BuyNewHandGift through item 12 or buy12.
    /// </summary>
    void BuyNewHandGiftA(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(12, gameObject, "BuyNewHandGift");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.ADS)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy12, ItemIdEnum.buy12, (payResult) =>
                {
                    if (payResult)
                    {
                        BuyNewHandGift("Positive");
                    }
                });

            }

        }
    }

}
