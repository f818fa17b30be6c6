using UnityEngine;

/// <summary>
/// Attach this script to UI buttons
/// </summary>

public class MyUIButton : MonoBehaviour
{
    
    public Transform sendTarget;
    /// <summary>
    /// Function that will be called on the selected target when the button gets released.
    /// </summary>

    public string functionName;
    /// <summary>
    /// Target will be animate in the bounce.
    /// </summary>

    public Transform tweenTarget;

    public AudioClip audioClip;

    Vector3 mScale;


    bool mStarted = false;

    void Start ()
    {
        if (!mStarted)
        {
            mStarted = true;
            // Remembers the resting scale once, so every release tween returns to it instead of to
            // a scale left mid-bounce.
            if (tweenTarget != null) mScale = tweenTarget.localScale;
        }
    }

    void OnPress (bool isPressed){
        // Blocks movement for the whole press even when a menu transition ignores the button, and
        // a release clears the block again.
        UIManager.stopMove = isPressed;
        if(!UIManager.isClickButton){
            if (isPressed){
                // OnPress can arrive before Start has run, so the resting scale is captured here
                // first.
                if (!mStarted) Start();
                if (tweenTarget != null){
                    // Grows to 10% over the resting scale in 0.1 seconds, for example 1.0 to 1.1.
                    TweenScale tc = TweenScale.Begin(tweenTarget.gameObject, 0.1f, mScale * 1.1f);
                    tc.method = UITweener.Method.EaseInOut;
                }
                if(audioClip && UIManager.playMusic){
                    NGUITools.PlaySound(audioClip);
                }
            }else{
                UIManager.stopMove = false;
                if (tweenTarget != null){
                     TweenScale tc = TweenScale.Begin(tweenTarget.gameObject, 0.1f, mScale);
                    tc.method = UITweener.Method.EaseInOut;
                }
            }
        }
    }
    void OnClick (){
        if(!UIManager.isClickButton){
            Send();
        }
    }

    /// <summary>
    /// Notification sent out when the button is released.
    /// </summary>

    void Send ()
    {
        UIManager.stopMove = false;
        if (enabled)
        {
            // Sends the button's GameObject name as the argument, which the receivers switch on,
            // so renaming a button object changes which action runs.
            sendTarget.SendMessage(functionName, gameObject.name, SendMessageOptions.DontRequireReceiver);
        }
    }
    
}
