// Stand-in for the Java plug-ins the scripts reach through the Android bridge (ad, billing and
// sign-in services are not rebuilt; plain stand-ins): the Joymeng billing class
// com.joymeng.PaymentSdkV2.PaymentJoy and com.unity3d.player.UnityPlayer with its currentActivity.
// Each Java call becomes a public method of the same name and arguments; the host calls
// JavaPlugins.RegisterAll() at start to bind the class names.
using UnityEngine;

public static class JavaPlugins
{
    public const string PaymentJoyClass = "com.joymeng.PaymentSdkV2.PaymentJoy";
    public const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";

    // Binds both Java class names to fresh stand-ins.
    public static void RegisterAll()
    {
        AndroidJavaObject.Register(PaymentJoyClass, new PaymentJoy());
        AndroidJavaObject.Register(UnityPlayerClass, new UnityPlayer());
    }

    // The billing plug-in (called by PaymentSDK). A charge answers unpaid unless a test sets
    // SdkTestSwitches.Paid; the answer goes, as in the plug-in, by "handleResult" to the object
    // named by setHandleName. The codes are PaymentSDK's PaymentResultCode: "1"/1 paid, "2"/2 failed.
    public class PaymentJoy
    {
        string handleName;

        public void onCreate(AndroidJavaObject activity)
        {
            Debug.Log("PaymentJoy.onCreate()");
        }

        public void setHandleName(string name)
        {
            handleName = name;
        }

        public void doCharge(int index)
        {
            string result = SdkTestSwitches.Paid ? "1" : "2";
            Debug.Log("PaymentJoy.doCharge(" + index + ") -> " + result);
            GameObject handler = string.IsNullOrEmpty(handleName) ? null : GameObject.Find(handleName);
            if (handler == null)
            {
                Debug.Log("PaymentJoy: no object named \"" + handleName + "\" to answer");
                return;
            }
            handler.SendMessage("handleResult", result);
        }

        public int getResult(int index)
        {
            return SdkTestSwitches.Paid ? 1 : 2;
        }

        public void exitGame(AndroidJavaObject activity)
        {
            Debug.Log("PaymentJoy.exitGame()");
            Engine.RequestQuit();
        }

        public bool haveMoreGame()
        {
            return false;
        }

        public void pause(AndroidJavaObject activity)
        {
            Debug.Log("PaymentJoy.pause()");
        }

        public void startMoreGame(AndroidJavaObject activity)
        {
            Debug.Log("PaymentJoy.startMoreGame()");
        }

        public bool isMusicon()
        {
            return true;
        }

        public void startShare(AndroidJavaObject activity, string title, string content, string imgPath, object extra)
        {
            Debug.Log("PaymentJoy.startShare(" + title + ", " + content + ", " + imgPath + ")");
        }
    }

    // com.unity3d.player.UnityPlayer: only its static field currentActivity.
    public class UnityPlayer
    {
        public static Activity currentActivity = new Activity();
    }

    // The game's activity (called by Message): toasts and dialogs are printed; nobody answers a dialog.
    public class Activity
    {
        public void makeText(string text)
        {
            Debug.Log("Toast: " + text);
        }

        public void TipDialog(string title, string message, string objectName, string function)
        {
            Debug.Log("Dialog: " + title + " / " + message + " (answer would go to " + objectName + "." + function + ")");
        }
    }
}
