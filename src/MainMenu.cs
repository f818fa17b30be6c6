/*
 * Runs the main menu. Start plays the menu music, finds the shared UI animation object, and plays
 * the intro tweens and the glass effect with input locked; AnimaFinish later unlocks input.
 * ButtonMessage maps numbered button names to actions. The actions that leave the menu toggle the
 * tweens and lock input, and AnimaFinish completes the move to the chosen screen once the tweens
 * finish.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
    public UITweener[] anima;
    public GameObject SetGroupObj;
    public GameObject VoideSlashObj;
    public GameObject StartGameObj;
    public UISprite musicSprite;
    public GameObject[] GlassBroken;
    public AudioClip jiqiang;
    private string curButton;//记录当前按下的按钮
    private bool chackAnima = false;
    //闯关模式
    public GameObject beauty;//闯关解锁   
    public UnityEngine.GameObject moreGameObj;

    private Animation uiAnima;
    void Start()
    {
        if (UIManager.openAllLevels == 1)
        {
            NGUITools.SetActive(beauty, false);
        }
        if (!PaymentUnityDemo.HaveMoreGame())
        {
            NGUITools.SetActive(moreGameObj, false);
        }
        RenderSettings.ambientLight = new Color(0.64f, 0.64f, 0.64f, 1f);
        UIManager.UIManagerScript.PlayMusic(0);
        // uiAnimaObj is shared through UIManager and is looked up by tag only while it is still
        // null.
        if (UIManager.uiAnimaObj == null)
        {
            UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
        }
        uiAnima = UIManager.uiAnimaObj.GetComponent<Animation>();
        for (int i = 0; i < anima.Length; i++)
        {
            anima[i].enabled = true;
        }
        SetVoideSlash();
       
        UIManager.isClickButton = true;
        StartCoroutine(StartGlassBroken());
    }

    void OnEnable()
    {
        //加载视频广告
        
            UIManager.UIManagerScript.WatchVideoGetAward(25, null, null);
        
    }
    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the unlock prompt hides as soon as openAllLevels becomes 1.
        if (UIManager.openAllLevels == 1)
        {
            NGUITools.SetActive(beauty, false);
        }
        // Escape sends "6", which quits the game.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ButtonMessage("6");
        }
    }


    //初始化声音消除
    void SetVoideSlash()
    {
        if (UIManager.playMusic)
        {   //播放音乐
            VoideSlashObj.SetActive(false);
        }
        else
        {
            //停止音乐
            VoideSlashObj.SetActive(true);
        }
    }
    public void ChangeAnima()
    {
		UIManager.UIManagerScript.uiState = UIManager.UISTATE.MainMenu;
        // Toggles every tween except the last one in the array.
        for (int i = 0; i < anima.Length - 1; i++)
        {
            anima[i].Toggle();
        }
    }
    //点击打开或关闭音乐
    void ChangeMusic()
    {
        // The sprite follows the flag as it stands before PlayMusic(-1) runs.
        if (UIManager.playMusic)
        {
            musicSprite.spriteName = "MusicOn";
        }
        else
        {
            musicSprite.spriteName = "MusicOff";
        }
       
        UIManager.UIManagerScript.PlayMusic(-1);
    }
    void AnimaFinish(string name)
    {
        // Finishes from buttons "2" and "6" are ignored and leave curButton and the input lock as
        // they are.
        if (name == "2" || name == "6")
        {
            return;
        }
        switch (curButton)
        {
            // Button "1" goes through GoToSelectPlane, which destroys the menu itself after the
            // camera animation. Buttons "3", "4" and "5" open their screen and destroy the menu at
            // once.
            case "1":
                StartCoroutine(GoToSelectPlane());
                break;
            case "3":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameAchievement);
                Destroy(gameObject);
                break;
            case "4":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.About);
                Destroy(gameObject);
                break;
            case "5":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Help);
                Destroy(gameObject);
                break;
        }
        curButton = string.Empty;
        UIManager.isClickButton = false;
    }

    //点击不同按钮会发的消息
    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
            return;
        curButton = name;
        // Button "2" only shows or hides the settings group and does not lock input; "6", "7", "8"
        // and "challenge" also act at once without locking.
        if (curButton == "2") //点击声音按钮
        {
            if (SetGroupObj.activeSelf)
            {
                SetGroupObj.SetActive(false);
            }
            else
            {
                SetGroupObj.SetActive(true);
            }
        }
        else if (curButton == "1") //点击开始按钮
        {
            // Locks input, hides the start button half a second later and plays the tweens out;
            // AnimaFinish then continues to plane selection.
            UIManager.isClickButton = true;
			StartCoroutine (SetStartButton());
            for (int i = 0; i < anima.Length; i++)
            {
                anima[i].Toggle();
            }

        }
        else if (curButton == "3") //点击游戏成就
        {

            UIManager.isClickButton = true;
            for (int i = 0; i < anima.Length; i++)
            {
                anima[i].Toggle();
            }
        }
        else if (curButton == "4") //点击关于
        {

            UIManager.isClickButton = true;
            SetGroupObj.SetActive(false);
            for (int i = 0; i < anima.Length; i++)
            {
                anima[i].Toggle();
            }
        }
        else if (curButton == "5") //点击帮助
        {

            UIManager.isClickButton = true;
            SetGroupObj.SetActive(false);
            for (int i = 0; i < anima.Length; i++)
            {
                anima[i].Toggle();
            }
        }
        else if (curButton == "6") //退出游戏
        {
            UIManager.UIManagerScript.QuitGame();
        }
        else if (curButton == "7") //获取更多游戏
        {
            PaymentUnityDemo.MoreGame();
        }
        else if (curButton == "8")
        {
            SetVoide();
        }
        else if (curButton == "challenge")//点击闯关
        {
            UIManager.UIManagerScript.InsUnlockLevels();
        }
    }
	IEnumerator SetStartButton(){
		yield return new WaitForSeconds (0.5f);
		StartGameObj.SetActive (false);
	}
    /// <summary>
    /// Flips the music flag, lets PlayMusic(-1) apply it, and shows the slash icon while music is
    /// off.
    /// </summary>
    void SetVoide()
    {
        if (UIManager.playMusic)
        {//停止音乐
            UIManager.playMusic = false;
            UIManager.UIManagerScript.PlayMusic(-1);
            VoideSlashObj.SetActive(true);
        }
        else
        {
            //播放音乐
            UIManager.playMusic = true;
            UIManager.UIManagerScript.PlayMusic(-1);
            VoideSlashObj.SetActive(false);
        }
    }


    /// <summary>
    /// When isGameBegin is set, cross-fades to the "MainMenu" clip and waits 3 seconds. It then
    /// switches to the loop clip, waits briefly, opens plane selection and destroys the menu.
    /// </summary>
    IEnumerator GoToSelectPlane()
    {
        if (UIManager.isGameBegin)
        {
            uiAnima.CrossFade("MainMenu", 0.5f);
            yield return new WaitForSeconds(3);
        }
        uiAnima.CrossFade("MainMenuLoop");
        yield return (new WaitForSeconds(0.01f));
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
        Destroy(gameObject);
    }

    //初始化界面上的开头玻璃
    IEnumerator StartGlassBroken()
    {
        // Runs five rounds; in each, the two glass prefabs spawn 0.2 seconds apart at random
        // positions with the jiqiang clip, giving ten spawns over two seconds. The first prefab
        // uses a taller vertical range than the second.
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Instantiate(GlassBroken[0], new Vector3(Random.Range(-0.4f, 0.4f), Random.Range(-0.9f, 0.9f), 0), Quaternion.identity);
            UIManager.PlaySound(jiqiang, 1f);
            yield return new WaitForSeconds(0.2f);
            Instantiate(GlassBroken[1], new Vector3(Random.Range(-0.4f, 0.4f), Random.Range(-0.3f, 0.3f), 0), Quaternion.identity);
            UIManager.PlaySound(jiqiang, 1f);
        }
    }
   

}
