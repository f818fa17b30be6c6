/*
 * Shows an about screen. Start loads About.png from StreamingAssets into aboutTex, sets the shared
 * UIManager.isClickButton lock and toggles the opening tweens. AnimaFinish then acts on curButton:
 * after the opening it releases the lock, and after Return it opens the main menu and destroys
 * this screen.
 */
using UnityEngine;
using System.Collections;

public class About : MonoBehaviour
{


    public UITweener[] tween;
    private string curButton = "init";
    public UITexture aboutTex;

    IEnumerator Start()
    {
        string url;
        if (Application.platform == RuntimePlatform.Android)
        {
            url = Application.streamingAssetsPath + "/About.png";
        }
        else
        {
            url = "file://" + Application.streamingAssetsPath + "/About.png";
        }

        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            aboutTex.mainTexture = www.texture;
            aboutTex.MakePixelPerfect();

        }
        UIManager.isClickButton = true;
        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].Toggle();
        }
    }

	 void Update()
	    {
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				// Escape is routed through the Return button, so it is ignored while an animation
				// holds the input lock.
				ButtonMessage("Return");	
			}
		}

    void AnimaFinish()
    {
        switch (curButton)
        {
            case "init":
                UIManager.isClickButton = false;
                break;
            case "Return":
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
                Destroy(gameObject);
                break;
        }
        // Clearing curButton makes any later AnimaFinish call do nothing until a button sets it
        // again.
        curButton = string.Empty;
    }

    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
        {
            return;
        }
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
