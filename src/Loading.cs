/*
 * Shows the loading screen between levels. Start waits a second, then loads the next level's scene
 * asynchronously, or the "Null" scene after the last level, while a spinner turns. When loading
 * ends, the game is paused with timeScale 0 and the Start button appears; pressing it resumes time
 * and opens the game or the main menu. The screen may also offer a plane purchase, whose success
 * unlocks plane 3 and swaps the offer for the gift object.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour
{
    public Transform load;
    /// <summary>
    /// Static flag; while it is false, Update keeps turning the spinner.
    /// </summary>
    public static bool loadSuccend;

    public GameObject startObj;
    public GameObject GiftObj;
    public GameObject PlaneObj;
    AsyncOperation async;
    public ParticleSystem ps;

    public static Loading loadingScript;
    float upTime;
    IEnumerator Start()
    {
        loadingScript = this;
        upTime = Time.realtimeSinceStartup;
        //判断是否激活礼花飞船
        HideOrActive();

        NGUITools.SetActive(startObj, false);//隐藏Start
        UIManager.UIFocus = string.Empty;
        loadSuccend = false;
        yield return new WaitForSeconds(1);
        UIManager.isClickButton = false;
        // Level IDs are zero-based here: ID 0 loads "GameScene01" and ID 8 loads "GameScene09",
        // while IDs of 9 or more load "Null" instead.
        if (UIManager.curLevelID + 1 > 9)
        {
            StartCoroutine(Return());
        }
        else
        {
            StartCoroutine(Load());
        }
        
    }
    void ButtonMessage(string name)
    {
        switch (name)
        {
            case "Start":
                //准备开始游戏
                UIManager.UIFocus = string.Empty;
                loadSuccend = true;
                if (UIManager.UIFocus == string.Empty && loadSuccend == true)
                {
                    loadSuccend = false;
                    // Past the last level, returns to the main menu with the menu animation object
                    // and camera restored; otherwise it initializes UIManager and opens the
                    // game-run menu.
                    if (UIManager.curLevelID + 1 > 9)
                    {
                        Destroy(gameObject);
                        UIManager.uiAnimaObj.SetActiveRecursively(true);
                        Transform mainCamera = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
                        mainCamera.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
                        mainCamera.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
                    }
                    else
                    {
                        UIManager.UIManagerScript.Init();
                        loadSuccend = false;
                        Destroy(gameObject);
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
                    }

                    // Undoes the pause that was set when loading finished.
                    Time.timeScale = 1;
                    UIManager.stopMove = false;
                }
                break;
            case "Buy":
                // Purchases are offered only when activateTip is 0. With SDKAffirm "0", a
                // confirmation dialog calls BuyPlaneLast. PaymentJoy buys item 11 with
                // BuyPlaneLast1 as the callback, and PaymentWall goes straight to BuyPlaneLast as
                // if the purchase were confirmed.
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("购买飞机", "闪电隐刑飞机仅需花费6元", gameObject, "BuyPlaneLast");
                    }
                    else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                    {
                        PaymentUnityDemo.Buy(11, gameObject, "BuyPlaneLast1");
                    }
                    else if (UIManager.UIManagerScript.buildType == BuildType.PaymentWall)
                    {
                        BuyPlaneLast("Positive");
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开放", false);
                }
                break;
        }
    }
    //购买闪电飞机成功: 解锁飞机
    void BuyPlaneLast1(string result)
    {
        // Unlocks plane 3, selects it for the player, records achievement 7 and saves. The visual
        // swap matches what HideOrActive shows once the plane is unlocked.
        if (result == "Positive")
        {
            UIManager.UIFocus = string.Empty;
            SelectPlane.curPlane = 3;
            PCManager.PCManagerScript.currentPC = SelectPlane.curPlane;

            UIManager.ChangeAchievement(7);
            UIManager.planeUnlock[SelectPlane.curPlane] = 1;
            UIManager.UIManagerScript.SaveData();
            GiftObj.SetActive(true);
            PlaneObj.SetActive(false);
        }
    }
    /// <summary>
    /// Handles the confirmation result. On "Positive" it starts the payment for the current build
    /// type: PaymentWall success goes on to BuyPlaneLast1, and failure clears focus and marks
    /// loading as done. Any other result only releases focus.
    /// </summary>
    void BuyPlaneLast(string result)
    {
        if (result == "Positive")
        {
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                PaymentUnityDemo.Buy(11, gameObject, "BuyPlaneLast1");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentWall)
            {
                Payment.Instance.StartBuyItem(ItemIdEnum.buy11, ItemIdEnum.buy11, 0, (payResult) =>
                {
                    if (payResult)
                    {
                        //变成Ok
                        BuyPlaneLast1("Positive");
                    }
                    else
                    {
                        //为购买成功重新读数据
                        UIManager.UIFocus = string.Empty;
                        loadSuccend = true;
                    }
                });
            }
        }
        else
        {
            //把焦点释放
            UIManager.UIFocus = string.Empty;
        }
    }
    void Update()
    {
        if (!loadSuccend)
        {
            load.Rotate(-Vector3.forward * Time.deltaTime * 500);
        }
        // While the game is paused, the particle system is advanced by the real time since the
        // last frame, so it keeps animating at timeScale 0.
        if (Time.timeScale == 0)
        {

            ps.Simulate(Time.realtimeSinceStartup - upTime, true, false);
            upTime = Time.realtimeSinceStartup;
        }
    }
    void HideOrActive()
    {
        // The plane offer appears from level index 3 onward while plane 3 is locked; otherwise the
        // gift object is shown.
        if (UIManager.curLevelID > 2 && UIManager.planeUnlock[3] == 0)
        {
            //隐藏礼花飞机
            GiftObj.SetActive(false);
            PlaneObj.SetActive(true);
        }
        else
        {
            //隐藏激活飞机的按钮
            GiftObj.SetActive(true);
            PlaneObj.SetActive(false);
        }
    }
    IEnumerator Load()
    {
        // Start a load operation for the target level
        async = Application.LoadLevelAsync("GameScene0" + (UIManager.curLevelID + 1));

        // Pausing here holds the loaded scene still until the Start button resumes time.
        yield return async;
        loadSuccend = true;
        Time.timeScale = 0;
        NGUITools.SetActive(startObj, true);//激活Start
    }

    IEnumerator Return()
    {
        // Start a load operation for the target level
        async = Application.LoadLevelAsync("Null");

        yield return async;
        loadSuccend = true;
        Time.timeScale = 0;
        NGUITools.SetActive(startObj, true);//激活Start
    }

}
