/*
 * Checks the main menu and the screens it opens through the Play and Session drivers: when buttons
 * start to answer, the way back from each screen, the About picture, achievement pages, the music
 * toggle, offers that depend on billing, and saving on exit. Live searches Engine.AllObjects by
 * exact name and returns null when nothing matches. It finds objects whose activeSelf is false,
 * which the settings test needs, and its null result lets tests assert that an object was removed.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Issue 4: the main menu and the screens it opens.
public class MenuTests
{
    static GameObject Live(string name)
    {
        foreach (GameObject g in Engine.AllObjects) if (g.name == name) return g;
        return null;
    }

    [Fact]
    public void MenuButtonsAnswerAfterTheOpeningAndTheirScreensLeadBack()
    {
        Play p = new Play();
        // A click two seconds after start is ignored; one more second and the buttons answer.
        p.Do("click 5", "wait 2");
        Assert.Equal(UIManager.UISTATE.MainMenu, p.State);   // still opening: the press is ignored
        p.Do("wait 1");
        // Each row gives the button, the expected state name and the way back; Help is tried twice
        // to cover both Return and Escape.
        foreach (string[] c in new[] { new[] { "5", "Help", "click Return" }, new[] { "4", "About", "key Escape" },
            new[] { "3", "GameAchievement", "click Return" }, new[] { "5", "Help", "key Escape" } })
        {
            p.Do("click " + c[0], "wait 3");
            Assert.Equal(c[1], p.State.ToString());
            p.Do(c[2], "wait 3");
            Assert.Equal(UIManager.UISTATE.MainMenu, p.State);
        }
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void AboutShowsItsPictureAndStillOpensWithoutIt()
    {
        Play p = new Play();
        p.Do("wait 3", "click 4", "wait 2");
        // The picture shipped in the streaming assets is 64 pixels wide.
        Assert.Equal(64, Live("AboutTexture").GetComponent<UITexture>().mainTexture.width);
        p.Do("click Return", "wait 2");
        // Pointing StreamingAssetsPath at a new empty folder takes the picture away, so About
        // opens with no texture.
        Engine.StreamingAssetsPath = Directory.CreateTempSubdirectory().FullName;
        p.Do("click 4", "wait 2");
        Assert.Equal(UIManager.UISTATE.About, p.State);
        Assert.Null(Live("AboutTexture").GetComponent<UITexture>().mainTexture);
        p.Do("click Return", "wait 2");
        Assert.Equal(UIManager.UISTATE.MainMenu, p.State);
        Assert.Empty(Debug.Errors);
    }

    static bool Earned(string item)
    {
        // An item counts as earned when its sprite is fully opaque and the sprite on its Star
        // child is enabled.
        GameObject g = Live(item);
        return g.GetComponent<UISprite>().alpha == 1f && g.transform.Find("Star").GetComponent<UISprite>().enabled;
    }

    [Fact]
    public void AchievementsShowTheSavedEarnedOnesFiveToAPage()
    {
        new Play();
        // Achievements 1 and 6 are saved; a new Session over the same prefs folder reads them back
        // at start.
        UIManager.GameAchievement[1] = UIManager.GameAchievement[6] = 1;
        UIManager.UIManagerScript.SaveData();
        Engine.Step();
        Session s = new Session(Engine.PrefsFolder);   // the next start reads them back
        foreach (string c in new[] { "wait 3", "click 3", "wait 3" }) s.Do(c);
        Assert.True(Live("Page0").activeInHierarchy);
        Assert.True(Earned("Achievement1"));
        Assert.False(Earned("Achievement0"));
        // Next hides Page0, and the page it shows holds Achievement6 earned and Achievement5 not.
        foreach (string c in new[] { "click Next", "wait 2" }) s.Do(c);
        Assert.False(Live("Page0").activeInHierarchy);
        Assert.True(Earned("Achievement6"));
        Assert.False(Earned("Achievement5"));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void SettingsGroupOpensAndItsSoundButtonSwitchesTheMusic()
    {
        Play p = new Play();
        AudioSource music = UIManager.UIManagerScript.GetComponent<AudioSource>();
        p.Do("wait 3", "click 2");
        Assert.True(Live("SetGroup").activeSelf);
        Assert.True(music.isPlaying);
        // Button 8 switches the music and the slash overlay together.
        p.Do("click 8");
        Assert.False(UIManager.playMusic);
        Assert.False(music.isPlaying);
        Assert.True(Live("VoideSlash").activeSelf);
        p.Do("click 8");
        Assert.True(UIManager.playMusic);
        Assert.True(music.isPlaying);
        Assert.False(Live("VoideSlash").activeSelf);
        p.Do("click 2");
        Assert.False(Live("SetGroup").activeSelf);
    }

    [Fact]
    public void MoreGamesAndTheUnlockOfferAnswerOnlyWhenOffered()
    {
        Play p = new Play();
        MainMenu menu = Live("MainMenu(Clone)").GetComponent<MainMenu>();
        p.Do("wait 3");
        Assert.False(menu.moreGameObj.activeSelf);   // the plug-in has no more games
        Assert.False(menu.beauty.activeSelf);        // all levels are open
        StringWriter log = new StringWriter();
        TextWriter was = Debug.Out;
        // The plug-in call only writes a log line, so the log is captured; finally restores the
        // writer.
        Debug.Out = log;
        try
        {
            // The button is forced visible so its click can be tested even though the plug-in hid
            // it.
            menu.moreGameObj.SetActive(true);
            p.Do("click 7");
        }
        finally { Debug.Out = was; }
        Assert.Contains("PaymentJoy.startMoreGame()", log.ToString());

        // Clearing openAllLevels and showing the beauty object makes the unlock offer reachable.
        UIManager.openAllLevels = 0;
        menu.beauty.SetActive(true);
        p.Do("click challenge", "wait 1");
        Assert.True(Live("UnlockLevels(Clone)").activeSelf);
        p.Do("click unlock", "wait 0.1");   // unpaid: the offer stays and the levels stay locked
        Assert.True(Live("UnlockLevels(Clone)").activeSelf);
        Assert.Equal(0, UIManager.openAllLevels);
        SdkTestSwitches.Paid = true;
        p.Do("click unlock", "wait 0.1");   // paid: all levels open, saved, and the offer closes itself
        Assert.Null(Live("UnlockLevels(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("openAllLevels"));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void EscapeOnTheMainMenuSavesAndEndsTheGame()
    {
        Play p = new Play();
        UIManager.golds = 4321;
        p.Do("wait 3", "key Escape");
        Assert.True(p.Session.Over);
        // A fresh Session over the same prefs folder shows that Escape saved the golds.
        new Session(Engine.PrefsFolder);
        Assert.Equal(4321, UIManager.golds);
    }
}
