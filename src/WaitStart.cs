/*
 * Runs the title screen. On start it locks input, plays music 0 and, after half a second, toggles
 * the intro tweens. AnimaFinish then clears the "init" state, and the start sprites pulse.
 * Pressing Start toggles the tweens back, and the next AnimaFinish crossfades the shared
 * UIAnimaTag animation to "MainMenu". Update watches that clip start and then stop, and only then
 * switches UIManager to the main menu, destroys this screen and releases input.
 */
using UnityEngine;
using System.Collections;

public class WaitStart : MonoBehaviour
{
    public GameObject beauty;
    public UISprite[] startSprite;

    public UITweener[] uiAnimaut;
    bool chackAnima;

    Animation uiAnima;
    private string curButton = "init";
    private float alpha = 1f;
    private float t = 1f;

    IEnumerator Start()
    {
        if (UIManager.openAllLevels == 1)
        {
            NGUITools.SetActive(beauty, false);
        }
        UIManager.UIManagerScript.PlayMusic(0);
        // The UIAnimaTag object is looked up once and kept on UIManager, so later screens reuse
        // it.
        if (UIManager.uiAnimaObj == null)
        {
            UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
        }
        uiAnima = UIManager.uiAnimaObj.GetComponent<Animation>();
        // Input stays locked until AnimaFinish runs with curButton "init" after the intro tweens.
        UIManager.isClickButton = true;
        yield return new WaitForSeconds(0.5f);
        for (int i1 = 0; i1 < uiAnimaut.Length; i1++)
        {
            uiAnimaut[i1].Toggle();
        }
    }

    void Update()
    {
        if (UIManager.openAllLevels == 1)
        {
            NGUITools.SetActive(beauty, false);
        }
        if (curButton == string.Empty)
        {
            // t starts at 1, so PingPong gives alpha 1 at first, 0.5 at t=1.5, and 0 at t=2, then
            // climbs again.
            t += Time.deltaTime;
            alpha = Mathf.PingPong(t, 1f);
            for (int i1 = 0; i1 < startSprite.Length; i1++)
            {
                startSprite[i1].alpha = alpha;
            }
        }
        // Two stages: wait for "MainMenu" to start playing, then wait for it to stop. Without the
        // first stage, the screen would close before the clip begins.
        if (!chackAnima)
        {
            if (uiAnima.IsPlaying("MainMenu"))
            {
                chackAnima = true;
            }
        }
        else
        {
            if (!uiAnima.IsPlaying("MainMenu"))
            {
                UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
                Destroy(gameObject);
                UIManager.isClickButton = false;
            }
        }
    }

    void AnimaFinish()
    {
        switch (curButton)
        {
            case "Start":

                uiAnima.CrossFade("MainMenu", 0.5f);
                break;
            case "init":
                UIManager.isClickButton = false;
                break;
        }

        curButton = string.Empty;
    }

    /// <summary>
    /// The beauty button opens the unlock-levels popup through UIManager; other names than Start
    /// and beauty do nothing.
    /// </summary>
    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
        {
            return;
        }

        switch (name)
        {
            case "Start":
                curButton = name;
                UIManager.isClickButton = true;
                for (int i1 = 0; i1 < uiAnimaut.Length; i1++)
                {
                    uiAnimaut[i1].Toggle();
                }
                break;
            case "beauty":
                UIManager.UIManagerScript.InsUnlockLevels();
                break;
        }
    }
}
