/*
 * Runs the level-complete screen. Start reads the run results held in UIManager (scoreTemp,
 * goldsTemp, enemyNum, MaxComboPoint, HurtNumber), adds the run's score and gold to the saved
 * totals, unlocks the next level, records stars and missions, and saves. Input stays locked until
 * AnimaFinish handles the opening "init" tween. AnimaFinish then sets IsFinish, and from that
 * point Update calls AddScore and AddGold each frame so the labels count up. The "Return" and
 * "Next" buttons load the "Null" scene and rebuild the menu through the Return or Load coroutine.
 */
using UnityEngine;
using System.Collections;

public class GameWin : IgnoreTimeScale
{
    public LevelMission[] levelMission;
    public GameObject[] StarsObj;
    public UITweener[] tween;
    public UILabel curScoreLabel;
    public UILabel curGoldLabel;
    public UILabel scoreLabel;
    public UILabel goldLabel;
    public UISprite[] enemySprite;
    public UISprite[] xSprite;
    public UILabel[] enemeLabel;
    public AudioClip clip;
    private string curButton;
    /// <summary>
    /// Run amounts shown so far; they climb toward UIManager.scoreTemp and goldsTemp.
    /// </summary>
    private int curScore = 0;
    private int curGold = 0;
    /// <summary>
    /// Totals shown so far; they start at the totals from before this run and climb toward
    /// UIManager.score and golds.
    /// </summary>
    private int TotleScore = 0;
    private int TotleGold = 0;
    private int curLevelID;
    private float curScoreTime = 0;
    private int a;
    private float totleScoreTime = 0;
    private int b;
    private float curGoldTime = 0;
    private int c;
    private float totleGoldTime = 0;
    private int d;
    private int[] curEnemyNum = new int[6];
    private int curLevelStars;
    private float t = 0;
    //为了音效只播放一次
    private bool IsFinish = false;
    private AsyncOperation async;
    void Start()
    {
        curLevelID = UIManager.curLevelID;
        //设置背景音乐
        UIManager.UIManagerScript.PlayMusic(4);

        // From level index 7 on, FacilityValue rises one step only when it equals
        // gameFacilityValue: 1 and 1 give 2, and 2 and 2 give 3. Any other pair leaves it
        // unchanged.
        if (curLevelID >= 7)
        {
            if (UIManager.gameFacilityValue == 1 && UIManager.FacilityValue == 1)
                UIManager.FacilityValue = 2;
            else if(UIManager.gameFacilityValue == 2 && UIManager.FacilityValue == 2)
                UIManager.FacilityValue = 3;
        }

        curGoldLabel.text = "0";
        curScoreLabel.text = "0";
        // The labels and TotleScore/TotleGold are set before the run's amounts are added below, so
        // the count-up runs from the old totals to the new ones.
        scoreLabel.text = UIManager.score.ToString();
        goldLabel.text = UIManager.golds.ToString();
        TotleScore = UIManager.score;
        TotleGold = UIManager.golds;

        curButton = "init";

        UIManager.isClickButton = true;
        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].Toggle();
        }

        UIManager.levelUnlock[UIManager.curLevelID + 1] = 1;

        UIManager.golds += UIManager.goldsTemp;
        UIManager.score += UIManager.scoreTemp;
        // StartCoroutine runs SetStars up to its first wait at once, so the star record is updated
        // before the mission check and the save that follow.
        StartCoroutine(SetStars());
        SetLevelMissionData();
        UIManager.UIManagerScript.SaveData();
    }
    void Update()
    {
        if (IsFinish)
        {
            AddScore();
            AddGold();
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ButtonMessage("Return");
        }
    }
    /// <summary>
    /// Checks the current level's four missions against this run and sets each one that is met to 1
    /// in LevelMissionList; entries are only set here, never cleared. Comparisons are strict: with
    /// MissionNumber 1000, ScoreMore needs a scoreTemp of 1001 or more and ScoreLess needs 999 or
    /// less. HardScoreMore and HardPass count only when gameFacilityValue is 2.
    /// </summary>
    public void SetLevelMissionData()
    {
        for (int i = 0; i < 4; i++)
        {
            MissionType missionType = levelMission[curLevelID].missionList[i].missionType;
            int missionNum = levelMission[curLevelID].missionList[i].MissionNumber;
            if (missionType == MissionType.Combo)
            {
                if (UIManager.MaxComboPoint > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.HardScoreMore)
            {
                if (UIManager.gameFacilityValue == 2)
                {
                    if (UIManager.scoreTemp > missionNum)
                    {
                        UIManager.LevelMissionList[curLevelID, i] = 1;
                    }
                }
            }
            else if (missionType == MissionType.ScoreMore)
            {
                if (UIManager.scoreTemp > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.ScoreLess)
            {
                if (UIManager.scoreTemp < missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.HurtLess)
            {
                if (UIManager.HurtNumber < missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.DestroyLandUnitsMore)
            {
                if (UIManager.enemyNum[2] + UIManager.enemyNum[3] > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.DestroyPlaneMore)
            {
                if (UIManager.enemyNum[0] + UIManager.enemyNum[1] > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.DestroyLargeAircraftMore)
            {
                if (UIManager.enemyNum[1] > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.DestroyBatteryMore)
            {
                if (UIManager.enemyNum[3] > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.DestroyBatteryLess)
            {
                if (UIManager.enemyNum[3] < missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.DestroyBoatMore)
            {
                if (UIManager.enemyNum[4] > missionNum)
                {
                    UIManager.LevelMissionList[curLevelID, i] = 1;
                }
            }
            else if (missionType == MissionType.HardPass)
            {
                if (UIManager.gameFacilityValue == 2)
                    UIManager.LevelMissionList[curLevelID, i] = 1;
            }
        }
    }

    /// <summary>
    /// Steps the run score label toward scoreTemp and the total label toward UIManager.score. A
    /// step fires when frame time multiplied by the amount passes 1. With a scoreTemp of 250 at 60
    /// frames per second, one frame adds about 4.2, so each frame adds 250 / 10 = 25 and ten steps
    /// reach 250. With a scoreTemp of 5, the step is raised from 0 to 1 and comes about every 13
    /// frames.
    /// </summary>
    void AddScore()
    {
        if (curScore != UIManager.scoreTemp)
        {
            curScoreTime += Time.deltaTime * UIManager.scoreTemp;
            if (curScoreTime > 1)
            {
                a = UIManager.scoreTemp / 10;
                if (a < 1)
                    a = 1;
                curScore += a;
                if (curScore > UIManager.scoreTemp)
                    curScore = UIManager.scoreTemp;
                curScoreTime = 0;
                curScoreLabel.text = curScore.ToString();
            }
        }
        if (TotleScore != UIManager.score)
        {
            // The total uses the remaining gap for both its rate and its step, so it slows as it
            // nears the target. The step is at least 2, and the clamp stops it overshooting.
            totleScoreTime += Time.deltaTime * (UIManager.score - TotleScore);
            if (totleScoreTime > 1)
            {
                b = (UIManager.score - TotleScore) / 10;
                if (b < 2)
                    b = 2;
                TotleScore += b;
                if (TotleScore > UIManager.score)
                    TotleScore = UIManager.score;
                totleScoreTime = 0;
                scoreLabel.text = TotleScore.ToString();
            }
        }
        else if (TotleGold == UIManager.golds)
        {
            IsFinish = false;
        }
    }
    /// <summary>
    /// Mirror of AddScore for gold: curGold steps toward goldsTemp with a minimum step of 1, and
    /// TotleGold steps toward UIManager.golds with a minimum step of 2, each clamped at its target.
    /// </summary>
    void AddGold()
    {
        if (curGold != UIManager.goldsTemp)
        {
            curGoldTime += Time.deltaTime * UIManager.goldsTemp;
            if (curGoldTime > 1)
            {
                c = UIManager.goldsTemp / 10;
                if (c < 1)
                    c = 1;
                curGold += c;
                if (curGold > UIManager.goldsTemp)
                    curGold = UIManager.goldsTemp;
                curGoldTime = 0;
                curGoldLabel.text = curGold.ToString();
            }
        }
        if (TotleGold != UIManager.golds)
        {
            totleGoldTime += Time.deltaTime * (UIManager.golds - TotleGold);
            if (totleGoldTime > 1)
            {
                d = (UIManager.golds - TotleGold) / 10;
                if (d < 2)
                    d = 2;
                TotleGold += d;
                if (TotleGold > UIManager.golds)
                    TotleGold = UIManager.golds;
                totleGoldTime = 0;
                goldLabel.text = TotleGold.ToString();
            }
        }
        else if (TotleScore == UIManager.score)
        {
            IsFinish = false;
        }
    }
    IEnumerator NumberAnimation()
    {
        yield return new WaitForSeconds(2);
        scoreLabel.text = UIManager.score.ToString();

        goldLabel.text = UIManager.golds.ToString();
    }
    /// <summary>
    /// Awards at least one star, two once scoreTemp reaches the level's TwoStar threshold, and
    /// three at ThreeStar; with thresholds of 500 and 800, a score of 650 earns 2. The stored count
    /// is raised and saved only when it is beaten, so a worse run never lowers it. The stars then
    /// appear one by one at half-second intervals.
    /// </summary>
    IEnumerator SetStars()
    {
        curLevelStars = 1;
        if (UIManager.scoreTemp >= PCManager.PCManagerScript.star[UIManager.curLevelID].TwoStar)
        {
            curLevelStars = 2;
        }
        if (UIManager.scoreTemp >= PCManager.PCManagerScript.star[UIManager.curLevelID].ThreeStar)
        {
            curLevelStars = 3;
        }
        if (UIManager.LevelStars[UIManager.curLevelID] < curLevelStars)
        {
            UIManager.LevelStars[UIManager.curLevelID] = curLevelStars;
            //存储数据
            UIManager.UIManagerScript.SaveData();
        }
        yield return new WaitForSeconds(0.5f);
        StarsObj[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        if (curLevelStars >= 2)
        {
            StarsObj[1].SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        if (curLevelStars == 3)
        {
            StarsObj[2].SetActive(true);
        }
    }
    void ChangeEnemy()
    {
        if (!UIManager.isClickButton)
        {
            t += UpdateRealTimeDelta() * 8;
            if (t > 0.05f)
            {
                t = 0;
                for (int i = 0; i < 6; i++)
                {
                    if (curEnemyNum[i] < UIManager.enemyNum[i])
                        curEnemyNum[i]++;
                }
            }
            for (int i = 0; i < enemeLabel.Length; i++)
            {
                enemeLabel[i].text = curEnemyNum[i].ToString();
            }
            for (int i = 0; i < 6; i++)
            {
                if (curEnemyNum[i] < UIManager.enemyNum[i])
                {
                    return;
                }
            }

            GetComponent<AudioSource>().Stop();
        }
    }
    /// <summary>
    /// Each activation counts one win in wincount and saves at once, then calls WatchVideoGetAward
    /// with the level ID and no callbacks.
    /// </summary>
    void OnEnable()
    {
        
        //记录通关次数
        UIManager.UIManagerScript.wincount += 1;
        UIManager.UIManagerScript.SaveData();
        //加载视频广告

            UIManager.UIManagerScript.WatchVideoGetAward(UIManager.curLevelID, null, null);
        
    }
    //观看视频领取钻石奖励
    void WatchVideoGetAward()
    {

        //加载视频广告
        UIManager.UIManagerScript.WatchVideoGetAward(-3, () =>
        {
            // Reward callback: adds two diamonds and saves; no second callback is given.
            UIManager.AddDiamond(2);
            UIManager.UIManagerScript.SaveData();
        }, null);
    }
    /// <summary>
    /// Acts on the button that started the finished tween. For "init" it starts the looping
    /// AudioSource when music is on and releases the input lock; "Return" and "Next" do nothing
    /// here. Every case sets IsFinish, which starts the count-up, and clears curButton.
    /// </summary>
    void AnimaFinish()
    {
        switch (curButton)
        {
            case "init":
                if (UIManager.playMusic) {
                    GetComponent<AudioSource>().Play();
                }
                UIManager.isClickButton = false;
                break;
            case "Return":

                break;
            case "Next":

                break;
        }
        IsFinish = true;
        curButton = string.Empty;
    }
    /// <summary>
    /// Restores normal time and releases the input lock for the screen that follows.
    /// </summary>
    void OnDestroy()
    {
        Time.timeScale = 1;
        UIManager.isClickButton = false;
    }
    /// <summary>
    /// After the "Null" scene loads, removes the GameRun(Clone) object under uiParent and this
    /// screen, re-enables uiAnimaObj, sets the tagged camera's pose and opens plane selection.
    /// Destroy takes effect at the end of the frame, so the lines after it still run. Return does
    /// the same but opens the main menu.
    /// </summary>
    IEnumerator Load()
    {
        // Start a load operation for the target level
        async = Application.LoadLevelAsync("Null");

        yield return async;

        Destroy(UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)").gameObject);
        Destroy(gameObject);
        UIManager.uiAnimaObj.SetActive(true);
        Transform mainCamera = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
        mainCamera.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
        mainCamera.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);

        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
    }
    IEnumerator Return()
    {
        // Start a load operation for the target level
        async = Application.LoadLevelAsync("Null");

        yield return async;

        Destroy(UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)").gameObject);
        Destroy(gameObject);
        UIManager.uiAnimaObj.SetActive(true);
        Transform mainCamera = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
        mainCamera.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
        mainCamera.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);

        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
    }
    /// <summary>
    /// Ignored while input is locked. "Return" and "Next" lock input, stop the looping sound and
    /// reset the run counters before loading, so later presses are ignored until OnDestroy releases
    /// the lock. "video" leaves input unlocked.
    /// </summary>
    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
            return;
        curButton = name;
        switch (name)
        {
            case "video": //观看视频
                Debug.Log("观看视频");
                WatchVideoGetAward();
                break;
            case "Return":
                UIManager.isClickButton = true;
                GetComponent<AudioSource>().Stop();
                curGold = 0;
                curScore = 0;
                StartCoroutine(Return());
                break;
            case "Next":
                UIManager.isClickButton = true;
                GetComponent<AudioSource>().Stop();
                curGold = 0;
                curScore = 0;
                StartCoroutine(Load());
                break;
        }
    }
    void PlayAudio()
    {
        if (UIManager.playMusic) {
            NGUITools.PlaySound(clip);
        }
    }
}
