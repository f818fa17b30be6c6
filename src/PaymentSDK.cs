/*
 * Wraps a static Java payment class in a singleton that is created on first use, so Unity code can
 * call the class on Android. initPaymentSDK must run before any other method, because every other
 * call goes through mJavaClass, and only initPaymentSDK creates it. Each method that takes an
 * activity fetches Unity's current activity, passes it to Java and releases both Java references
 * when its using blocks end. The constants name charge outcomes in numeric and string form.
 */
using UnityEngine;
public class PaymentResultCode
{
    public const int PAYMENT_SUCCESS = 1;
    public const int PAYMENT_FAILED = 2;
    public const int PAYMENT_NORESULT = -1;
    public const string CHARGE_SUCCESS = "1";
    public const string CHARGE_FAILED = "2";
}

public class PaymentSDK
{
    /// <summary>
    /// Created on the first access of getInstance and reused by every later access.
    /// </summary>
    private static PaymentSDK mInstance = null;
    private AndroidJavaClass mJavaClass = null;
    /// <summary>
    /// Set before the Java class is created, so a second initPaymentSDK call only logs and returns.
    /// </summary>
    private bool isCreated = false;
    /// <summary>
    /// Private, so getInstance is the only way to obtain an instance.
    /// </summary>
    private PaymentSDK()
    {

    }

    //单例模式    
    public static PaymentSDK getInstance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PaymentSDK();
            }
            return mInstance;
        }
    }

    //初始化支付   
    public void initPaymentSDK()
    {
        if (isCreated)
        {
            Debug.Log("already created=======>");
            return;
        }
        // The flag is raised before the Java calls run, so if one of them throws, later calls will
        // not attempt initialization again.
        isCreated = true;
        mJavaClass = new AndroidJavaClass("com.joymeng.PaymentSdkV2.PaymentJoy");
        Debug.Log("mJavaClass====" + mJavaClass + "oo ");

        // The Java onCreate receives the activity Unity is running in; both Java handles are
        // disposed when the using blocks end.
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mJavaClass.CallStatic("onCreate", activity);
            }
        }
    }

    //计费使用
    public void doCharge(int chargeIndex)
    {
        mJavaClass.CallStatic("doCharge", chargeIndex);
    }

    //获取计费回调结果（需要外部手动调用）
    public int getResult(int chargeIndex)
    {
        // The int comes straight from the Java method, with no mapping on this side.
        return mJavaClass.CallStatic<int>("getResult", chargeIndex);
    }

    //退出游戏
    /**
	 * 必须在顶层Activity所在的进程中执行，
	 * 如果是退出游戏主界面，就直接由UnityPlayerActivity调用即可；
	 * 如果在游戏主界面中开启一个新的Activity界面，则该Activity界面
	 * 应该定义在另一个进程中，并且必须为其添加 <android:process=':remote'> 属性。
	 */
    public void exitGame()
    {
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mJavaClass.CallStatic("exitGame", activity);
            }
        }
    }

    /**
	 * 判断是否存在另一款游戏
	 * 在适当的时候调用，如果该方法返回true，则做一个图标的展示，
	 * 点击图标即将用户引入另一款游戏。
	 */
    public bool haveMoreGame()
    {
        return mJavaClass.CallStatic<bool>("haveMoreGame");
    }

    //游戏暂停时调用（和exitGame一样，必须由最底层activity所属进程去执行pause）
    public void pause()
    {
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mJavaClass.CallStatic("pause", activity);
            }
        }
    }

    //跳转到另一款游戏
    public void startMoreGame()
    {
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mJavaClass.CallStatic("startMoreGame", activity);
            }
        }
    }

    //背景音乐开关
    public bool isMusic()
    {
        // The Java method queried here is named isMusicon, not isMusic.
        return mJavaClass.CallStatic<bool>("isMusicon");
    }

    //用于在unity中接收android中的回调消息  
    public void setHandleName(string name)
    {
        // Needs initPaymentSDK first; PaymentUnityDemo.Start passes the name that Java-side
        // messages are to be addressed to.
        mJavaClass.CallStatic("setHandleName", name);
    }

    //截屏分享
    public void startShare(string title, string content, string imgPath)
    {
        using (AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // A fifth argument is passed as null, so the Java method takes one more parameter
                // than this wrapper exposes.
                mJavaClass.CallStatic("startShare", activity, title, content, imgPath, null);
            }
        }
    }
}
