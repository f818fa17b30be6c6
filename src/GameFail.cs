/*
 * Runs the failure screen. Start stops game time, locks input and toggles the tweens in. A button
 * or the countdown stores the chosen action in curButton and toggles the tweens again, and
 * AnimaFinish then carries that action out. UIManager.isClickButton blocks presses while tweens
 * run, and pause stops the countdown while a revive is pending. UIManager.isGameFail decides
 * whether OnDestroy restarts time. Frame timing uses the real-time delta from IgnoreTimeScale
 * because timeScale is 0 on this screen.
 */
using UnityEngine;
using System.Collections;

public class GameFail : IgnoreTimeScale {
	public UITweener[] tween;//控制页面的显示与隐藏
	public UILabel timerLabel;//倒计时
	public TweenScale timerTweenScale;//数字变化动画
	public UILabel goldLabel;//说明用多少金币数量重生
	public UISprite ResurgenceSprite;//重生图像 图像有一个泛着白光的动画
	public GameObject Yuan;//这个游戏对象是旋转动画
	public GameObject UpPromptDotObj;//红点的数量
	public UILabel UpPromptDotLable;
	public AudioClip clip;//音效
	
	private string curButton;
	/// <summary>
	/// Seconds left on the countdown. The first tick shows 9, and the tenth tick, reaching 0,
	/// chooses Restart.
	/// </summary>
	private int timer = 10;
	private float t;//下面用于判断游戏是否暂停
	private bool pause = false;

	private float thisDeltaTime;
	private bool changeSprite;
	private float addTime;

	private AsyncOperation async;
	
	void Start () {
		UIManager.isGameFail = true;
		curButton = "init";
		Time.timeScale=0F;
		
		UIManager.isClickButton = true;
		SetUpGradeLabel();
		for (int i=0;i<tween.Length;i++)
		{
			tween[i].Toggle();
		}
	}
    void OnEnable()
    {
        UIManager.UIManagerScript.WatchVideoGetAward(10 + UIManager.curLevelID, null, null);
    }
	//更新物品信息
	private void SetUpGradeLabel()
	{
		if (SelectPlane.CanUpIndex>0)
		{
			UpPromptDotObj.SetActive(true);
			UpPromptDotLable.text = SelectPlane.CanUpIndex.ToString();
		}
		else
		{
			UpPromptDotObj.SetActive(false);
		}
	}
	private void WatchVideoGetAward()
    {
        UIManager.UIManagerScript.WatchVideoGetAward(-2, delegate()
        {
			//获取道具为两个钻石
            UIManager.AddDiamond(2);
            UIManager.UIManagerScript.SaveData();
        }, null);
    }
	//动画播放结束后根据curButton执行对应操作
	private void AnimaFinish () {
		switch (curButton)
		{
			case "init":
				UIManager.isClickButton = false;
				break;
			case "Restart":
				SetEndlessRankData();
				StartCoroutine(Restart());
				break;
			case "Return":
				StartCoroutine(Return());
				break;
			// Revive path: it ends the boss if the boss flag is set, fires the player skill,
			// clears bullets, and then restores running state with two lives and normal time.
			// Destroy takes effect at the end of the frame, so the lines after it still run.
			case "Resurgence":
				if (UIManager.bossOver)
				{
					UIManager.UIManagerScript.BossDead();
				}
				PCManager.PCManagerScript.Skill();
				PCManager.PCManagerScript.DestroyBullet();
				UIManager.ChangeAchievement(3);
				Destroy(gameObject);
				UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
				PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
				PCManager.life = 2;
				pause = false;
				UIManager.UIManagerScript.SaveData();
				Time.timeScale=1F;
				GameRun.game_run.skill01Color.Reset();
				GameRun.game_run.skill01Scale.Reset();
				PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel = PCManager.PCManagerScript.GetInitialFire();
				break;
		}
		// Clearing curButton makes a repeated AnimaFinish call do nothing until a new action is
		// chosen.
		curButton = string.Empty;
	}
	//鼠标按下结果见ButtonMessage
	private void ResurgenceMessage(string result)
	{
		// Purchase result for a revive. Success toggles the tweens out and clears isGameFail so
		// that OnDestroy restarts time. Any other result only lets the countdown run again.
		if (result == "Positive")
		{
			for (int i=0;i<tween.Length;i++)
			{
				tween[i].Toggle();
			}
			UIManager.isGameFail = false;
		}
		else
		{
			pause = false;
		}
	}
	//重生
	void ResurgenceMessage1 (string result) {
		if (result == "Positive")
		{
			// The purchase route depends on the build type. Both routes report success through
			// ResurgenceMessage, and other build types start no purchase.
			if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(1, this.gameObject, "ResurgenceMessage");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.MM)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy01, ItemIdEnum.buy01, 0, (payResult) =>
                {
                    if (payResult == true)
                    {
                        ResurgenceMessage("Positive");
                    }
                });
            }
		}
		else
		{
			pause = false;
		}
	}
	//继续游戏
	private void ContinueGame(string result)
	{
		// Declining unlocks input and restarts the countdown. Accepting only toggles the tweens,
		// which leaves the follow-up to AnimaFinish and whatever curButton holds.
		if (result == "Positive")
		{
			for (int i=0;i<tween.Length;i++)
			{
				tween[i].Toggle();
			}
		}
		else
		{
			UIManager.isClickButton = false;
			pause = false;
		}
	}
	/// <summary>
	/// Time resumes only when isGameFail has been cleared: by a revive, or by Restart and Return
	/// once the empty scene has loaded.
	/// </summary>
	void OnDestroy () {
		if (!UIManager.isGameFail)
		{
			Time.timeScale = 1F;
		}
		UIManager.isClickButton = false;
	}
	void Update () {
		//使用画布按钮旋转
		Yuan.transform.Rotate(Vector3.forward,0.5F);
		thisDeltaTime = UpdateRealTimeDelta();
		AddSpriteFlash();
		
		// A tick happens only when input is unlocked, no revive is pending, and the previous
		// number's scale tween has finished, so each number stays up for one tween length.
		if (!UIManager.isClickButton && !pause && !timerTweenScale.enabled)
		{	
			timerTweenScale.Reset();
			timerTweenScale.enabled = true;
			timer--;
			timerLabel.text = timer+"\n";
			UIManager.PlaySound(clip,1F);
			if (timer <= 0)
			{
				curButton = "Restart";
				for (int i=0;i<tween.Length;i++)
				{
					tween[i].Toggle();
				}
				UIManager.isClickButton = true;
			} 
		}
		
		//重新开始按ESC绑定
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ButtonMessage("Restart");
		}
	}
	//领取道具动画
	private void AddSpriteFlash()
	{
		// Flips changeSprite every 0.3 seconds, using the unscaled delta because game time is
		// stopped here.
		addTime += thisDeltaTime;
		if (addTime > 0.3F)
		{
			addTime = 0F;
			changeSprite = !changeSprite;
		}
	}
	//按下按钮
	private void ButtonMessage (string name) {
		if (UIManager.isClickButton)
		{
			return;
		}
		curButton = name;
		switch (name)
		{
			case "video":
				WatchVideoGetAward();
				break;
			case "Return":
				UIManager.isClickButton = true;
				for (int i = 0; i < tween.Length; i++)
				{
					tween[i].Toggle();
				}
				break;	
			case "Restart":
				UIManager.isClickButton = true;
				for (int i=0;i<tween.Length;i++)
				{
					tween[i].Toggle();
				}
				break;
			case "Up":
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
				Destroy(gameObject);
				break;
			case "Resurgence":
                // The revive waits for the video reward callback. Inside it the tweens play out,
                // isGameFail clears and pause stops the countdown; AnimaFinish then performs the
                // revive.
                UIManager.UIManagerScript.WatchVideoGetAward(-2, delegate()
				{
					UIManager.isClickButton=true;
					for (int i=0;i<tween.Length;i++)
					{
						tween[i].Toggle();
					}
					UIManager.isGameFail = false;
					pause=true;
				},null);
				break;
		}
	}
	
	IEnumerator Restart () {
		// Loads the scene named Null first. Only after it finishes is the level UI destroyed, the
		// menu animation object and camera pose restored, and the plane selection menu opened.
		async = Application.LoadLevelAsync("Null");
		yield return async;
		UIManager.isGameFail = false;
		Destroy(UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)").gameObject);
		Destroy(gameObject);
		UIManager.uiAnimaObj.SetActiveRecursively(true);
		Transform tra = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
		tra.position=new Vector3(-342.4666F,-303.0403F,-1037.841F);
		tra.rotation=Quaternion.Euler(334.1082F,9.640488F,4.180994F);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
	}
	//返回主菜单
	IEnumerator Return () {
		async = Application.LoadLevelAsync("Null");
		yield return async;
		UIManager.isGameFail = false;
		Destroy(UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)").gameObject);
		Destroy(gameObject);
		UIManager.uiAnimaObj.SetActiveRecursively(true);
		Transform tra = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
		tra.position=new Vector3(-342.4666F,-303.0403F,-1037.841F);
		tra.rotation=Quaternion.Euler(334.1082F,9.640488F,4.180994F);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
	}
	//排序,判断是否破纪录
	void SetEndlessRankData () {
		// Only levels above 7 record endless survival times. The loop carries the new time down
		// the four descending slots, swapping it with each smaller value. With ranks 50, 40, 30,
		// 20 and a time of 45, the ranks become 50, 45, 40, 30; the dropped 20 is left in
		// UIManager.EndlessTime.
		if (UIManager.curLevelID > 7)
		{
			UIManager.EndlessTime = (int)(Time.time-UIManager.GameRunStartTime);
			int temp;
			for (int i=0;i<4;i++)
			{
				if (UIManager.EndlessTime > UIManager.EndlessRank[i])
				{
					temp = UIManager.EndlessRank[i];
					UIManager.EndlessRank[i] = UIManager.EndlessTime;
					UIManager.EndlessTime = temp;
				}
			}
			UIManager.UIManagerScript.SaveData();
		}
	}
}
