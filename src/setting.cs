/*
 * Runs the settings popup. It opens with input locked and the tween toggled, and Change enlarges
 * whichever of the two music buttons matches UIManager.playMusic. Any button press while unlocked
 * is stored, locks input and toggles the tween back. The next AnimaFinish then returns to the
 * previous UI state and destroys the popup. On and Off also set playMusic and call PlayMusic(-1)
 * before closing.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

    public TweenTransform anima;
    private string curButton = "init";
    public Transform[] music;

    void Start()
    {
        UIManager.isClickButton = true;
        anima.Toggle();
        Change();
    }

    void AnimaFinish()
    {
        // The first AnimaFinish after opening has curButton "init" and only releases input.
        if (curButton == "init")
        {
        }
        else
        {
            // If the previous state's menu object still exists, it receives a ChangeAnima message;
            // otherwise UpdateMenu rebuilds that state.
            if (UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu)
            {
                UIManager.UIManagerScript.currentMenu[(int)UIManager.UIManagerScript.preUIState].menu.SendMessage("ChangeAnima");
            }
            else
            {
                UIManager.UIManagerScript.UpdateMenu(UIManager.UIManagerScript.preUIState);
            }

            Destroy(gameObject);
        }

        curButton = string.Empty;
        UIManager.isClickButton = false;
    }

    void Change()
    {
        // The active choice is scaled to 1.3 and the other to 1, so exactly one button looks
        // selected.
        if (UIManager.playMusic)
        {
            music[0].localScale = new Vector3(1.3f, 1.3f, 1.3f);
            music[1].localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            music[0].localScale = new Vector3(1f, 1f, 1f);
            music[1].localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
    }

    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
        {
            return;
        }

        // Any button name is stored and closes the popup; only On and Off change the music
        // setting.
        curButton = name;

        if (name == "On")
        {
            UIManager.playMusic = true;
            
            UIManager.UIManagerScript.PlayMusic(-1);
            Change();
        }
        else if (name == "Off")
        {
            UIManager.playMusic = false;
            Change();
            UIManager.UIManagerScript.PlayMusic(-1);
        }

        UIManager.isClickButton = true;
        anima.Toggle();
    }
}
