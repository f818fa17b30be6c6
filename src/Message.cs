/*
 * Bridges to the Android activity for toasts and dialogs, looking up UnityPlayer's current
 * activity lazily on first use. Off Android, toasts do nothing, and dialogs call the given
 * function on the object with "Positive" at once.
 */
using UnityEngine;


public class Message : MonoBehaviour {
    
    private static AndroidJavaClass unityClass;
    //获取上下文AndroidJavaObject对象  
    private static AndroidJavaObject currActivity;  
    private static bool init;
    
    /**
     * 初始化要调用的安卓方法
     */
    private static void Init () {
        if (Application.platform == RuntimePlatform.Android) {
        unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        currActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
    
    /**
     * 安卓的Toast提示
     * @param text 要提示的文本
     */
    public static void TipMessage(string text) {
        if (Application.platform == RuntimePlatform.Android) {
        if (!init) {
            init = true;
            Init ();
        }
        // Calls an instance method named makeText on the activity with one string argument, so the
        // activity must define that method.
        currActivity.Call("makeText", text);
        }
    }
    
    public static void TipDialog(string title, string message,GameObject obj,string function) {
        if (Application.platform == RuntimePlatform.Android) {
            if (!init) {
                init = true;
                Init ();
            }
            // The object's name and the method name are passed on, so the Java side knows which
            // GameObject and function the dialog is for.
            currActivity.Call("TipDialog", title,message,obj.name,function);
        } else {
            obj.SendMessage(function,"Positive");
        }
    }
}
