/*
 * Sends the game's payment, pause, exit and more-game requests to GMGSDK or PaymentSDK, chosen by
 * platform and by UIManager's build type. It also turns the asynchronous charge callback into a
 * SendMessage to an object the caller chose. Off Android, most calls do nothing or report success
 * at once, so the game runs without an SDK. Buy(index, obj, function) stores its target in static
 * fields, and handleResult reads them later.
 */
using UnityEngine;
using System;

public class PaymentUnityDemo : MonoBehaviour
{
    void Start()
    {

        // SDK setup is skipped in the editor; on a device, initPaymentSDK must come first because
        // the next two calls use the Java class it creates.
        if (Application.isEditor)
            return;

        PaymentSDK.getInstance.initPaymentSDK();

        //回调消息接收对象名，供java层消息回调使用   
        PaymentSDK.getInstance.setHandleName("UIManager");
        UIManager.playMusic = PaymentSDK.getInstance.isMusic();
    }

    //计费回调
    public void handleResult(String result)
    {
        // Only the first comma-separated field is read. A value of "1", the same as
        // CHARGE_SUCCESS, sends "Positive"; anything else sends an empty string. thisObj and
        // thisFunction must already have been set by Buy(index, obj, function).
        string[] str = result.Split(',');

        if (str[0] == "1")
        {
            thisObj.SendMessage(thisFunction, "Positive");
        }
        else
        {
            thisObj.SendMessage(thisFunction, string.Empty);
        }
    }


    // 调用SDK计费  

    public static void Buy(int index)
    {
        // This overload stores no callback target, so handleResult answers whatever target an
        // earlier three-argument Buy left in the static fields.
        if (Application.platform == RuntimePlatform.Android)
        {
            PaymentSDK.getInstance.doCharge(index);
        }
    }
    public void StartBuyItem(int indexr, int consumePath, Action<bool> buyBack)
    {
        GMGSDK.DoCharge(indexr, true, indexr, consumePath, buyBack);
    }

    public static void Buy(int index, GameObject obj, string function)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            thisObj = obj;
            thisFunction = function;
            PaymentSDK.getInstance.doCharge(index);
        }
        else
        {
            // Outside Android the purchase counts as successful at once, so callers get the same
            // "Positive" message as a real success.
            obj.SendMessage(function, "Positive");
        }
    }
    private static GameObject thisObj;
    private static string thisFunction;


    /// <summary>
    /// Off Android this is always true. On Android only the GMQQ and PaymentJoy build types ask an
    /// SDK, and every other build type gets false.
    /// </summary>
    public static bool HaveMoreGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (UIManager.UIManagerScript.buildType == BuildType.GMQQ)
            { return GMGSDK.canShowMoreGame(); }
            else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                return PaymentSDK.getInstance.haveMoreGame();
            }
            else
            { return false; }
        }
        else
        {
            return true;
        }
    }

    public static void MoreGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (UIManager.UIManagerScript.buildType == BuildType.GMQQ)
            { GMGSDK.startMoreGame(); }
            else
            {
                PaymentSDK.getInstance.startMoreGame();
            }
        }
    }
    //  退出游戏
    public static void ExitGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (UIManager.UIManagerScript.buildType == BuildType.GMQQ)
            { GMGSDK.ExitGame(); }
            else
            {

                PaymentSDK.getInstance.exitGame();
            }
        }
    }

    public static void Pause()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (UIManager.UIManagerScript.buildType == BuildType.GMQQ)
            {
                // GMQQ builds pause by freezing game time here instead of calling into an SDK.
                Time.timeScale = 0;
            }
            else
            {

                PaymentSDK.getInstance.pause();
            }
        }
    }

}
