/*
 * Shows the help screen: the tweens play in on start with input locked, and AnimaFinish releases
 * the lock.
 */
using UnityEngine;

public class Help : MonoBehaviour
{

    public UITweener[] tween;

    private string curButton = "init";
    
    // Use this for initialization
    void Start()
    {
        UIManager.isClickButton = true;
        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].Toggle();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ButtonMessage("Return");
        }
    }
    /// <summary>
    /// For "Return", ButtonMessage has already toggled the tweens back, so this rebuilds the main
    /// menu and destroys the help screen.
    /// </summary>
    void AnimaFinish()
    {
        switch (curButton)
        {
            case "init":
                UIManager.isClickButton = false;
                break;
            case "Return":
                //初始化主菜单
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
                Destroy(gameObject);
                break;
        }
        curButton = string.Empty;
    }
    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
            return;
        // Locks input for any button name; only AnimaFinish releases it.
        curButton = name;
        UIManager.isClickButton = true;
        switch (name)
        {
            case "Return":
                for (int i = 0; i < tween.Length; i++)
                {
                    tween[i].Toggle();
                }
                break;
        }
    }

}
