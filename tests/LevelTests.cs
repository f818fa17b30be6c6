/*
 * Walks from boot through plane selection to the level screen and checks level choice, difficulty
 * selection, scene loading and the plane offer on level four. ToLevels sets unlock flags and any
 * extra progress before the clicks, so the screen reads them when it opens. Logged swaps Debug.Out
 * for a StringWriter, so billing calls, which appear only as log lines, can be counted by Charges.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>Boots with the first `open` levels open (and any other progress set) and walks to the level screen.</summary>
    static Play ToLevels(int open, Action progress = null)
    {
        Play p = new Play();
        // The loop starts at 1, so only levels 1 to open - 1 are set here.
        for (int i = 1; i < open; i++) UIManager.levelUnlock[i] = 1;
        // Runs before the clicks so the level screen is built from the changed progress.
        if (progress != null) progress();
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 2");
        Assert.Equal(UIManager.UISTATE.SelectLevels, p.State);
        return p;
    }

    /// <summary>
    /// Screen and Load return the first live component of their type; First throws if there is
    /// none.
    /// </summary>
    static SelectLevels Screen() { return Engine.Objects.Select(g => g.GetComponent<SelectLevels>()).First(s => s != null); }

    static Loading Load() { return Engine.Objects.Select(g => g.GetComponent<Loading>()).First(s => s != null); }

    [Fact]
    public void PlayerDragsBetweenLevelsSeesStarsAndMissionsAndCannotChooseALockedOne()
    {
        // Level 1 gets two stars and its mission at index 2 done, which the dots show as the only
        // lightPoint.
        Play p = ToLevels(2, () => { UIManager.LevelStars[1] = 2; UIManager.LevelMissionList[1, 2] = 1; });
        SelectLevels s = Screen();
        Assert.Equal(1, UIManager.curLevelID);   // the last open level
        Assert.Equal(2, s.LevelObjs[1].transform.Find("1").GetComponent<HideLevelStars>().Stars.Count(o => o.activeSelf));
        Assert.Equal(new[] { "blackPoint", "blackPoint", "lightPoint", "blackPoint" }, s.MissionDotsSprite.Select(d => d.spriteName));

        // A drag of -20 moves one level forward to the locked level 2, where Confirm is hidden and
        // a click on it leaves the screen as it was.
        p.Do("drag Drag -20 0");
        Assert.Equal(2, UIManager.curLevelID);
        Assert.True(s.LevelObjs[2].transform.Find("lock").gameObject.activeSelf);
        Assert.False(s.ConfirmBtn.activeSelf);
        p.Do("click Confirm", "wait 1");
        Assert.Equal(UIManager.UISTATE.SelectLevels, p.State);

        // Two drags of +20 step back from 2 to 0.
        p.Do("drag Drag 20 0", "drag Drag 20 0");
        Assert.Equal(0, UIManager.curLevelID);
        Assert.True(s.ConfirmBtn.activeSelf);
        p.Do("click Return", "wait 2");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void DifficultyIsHeldToFacilityValueAndOnlyTheChosenOneIsLit()
    {
        Play p = ToLevels(1);
        // FacilityValue caps the difficulty that can be chosen: at 2, Hard falls back to 1 and
        // opens the message panel; at 3, Hard is accepted as 3.
        UIManager.FacilityValue = 2;
        p.Do("click Hard");
        Assert.Equal(1, UIManager.gameFacilityValue);
        Assert.True(UIManager.MessagePanelObjStatic.activeInHierarchy);
        p.Do("click Normal");
        Assert.Equal(2, UIManager.gameFacilityValue);
        UIManager.FacilityValue = 3;
        p.Do("click Hard");
        Assert.Equal(3, UIManager.gameFacilityValue);
        Assert.Equal(new[] { "Dark", "Dark", "Light" }, Screen().facility.Select(f => f.spriteName));
    }

    [Fact]
    public void ConfirmLoadsTheSceneThenStopsTimeAndStartOpensTheHud()
    {
        Play p = ToLevels(1);
        p.Do("click Confirm");
        Loading l = Load();
        // Right after Confirm the load has not finished, so the start button is still hidden.
        Assert.False(Loading.loadSuccend);
        Assert.False(l.startObj.activeSelf);
        Assert.False(l.PlaneObj.activeSelf);   // level 1: no plane offer
        p.Do("wait 3");
        Assert.Equal("GameScene01", Engine.CurrentScene);
        Assert.True(Loading.loadSuccend);
        // Once loaded, time stops until Start sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(l.startObj.activeSelf);
        p.Do("click Start", "wait 1");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Debug.Errors);
    }

    /// <summary>Runs the commands with the log captured; returns the log.</summary>
    static string Logged(Action a)
    {
        TextWriter was = Debug.Out;
        StringWriter log = new StringWriter();
        Debug.Out = log;
        // The earlier writer is restored in finally, so a failing action still leaves logging as
        // it was.
        try { a(); } finally { Debug.Out = was; }
        return log.ToString();
    }

    /// <summary>
    /// Counts the literal text doCharge(11) in a captured log.
    /// </summary>
    static int Charges(string log) { return Regex.Matches(log, @"doCharge\(11\)").Count; }

    [Fact]
    public void BuyOnLevelFourGrantsTheLightningPlaneOnlyWhenPaidAndAfterOneCharge()
    {
        Play p = ToLevels(4);
        p.Do("click Confirm", "wait 3");
        Loading l = Load();
        Assert.True(l.PlaneObj.activeSelf);
        // Unpaid, Buy still logs one charge but grants nothing and leaves the offer shown.
        Assert.Equal(1, Charges(Logged(() => p.Do("click Buy"))));
        Assert.Equal(0, UIManager.planeUnlock[3]);
        Assert.True(l.PlaneObj.activeSelf);

        // Once paid, the plane at index 3 is unlocked and the offer gives way to the gift object.
        SdkTestSwitches.Paid = true;
        Assert.Equal(1, Charges(Logged(() => p.Do("click Buy"))));
        Assert.Equal(1, UIManager.planeUnlock[3]);
        Assert.False(l.PlaneObj.activeSelf);
        Assert.True(l.GiftObj.activeSelf);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void ConfirmingTheBuyDialogChargesOnceBeforeGranting()
    {
        Play p = ToLevels(4);
        // With SDKAffirm set to "0", Buy logs no charge and grants nothing until the dialog is
        // answered.
        UIManager.SDKAffirm = "0";
        SdkTestSwitches.Paid = true;
        p.Do("click Confirm", "wait 3");
        string log = Logged(() => p.Do("click Buy"));
        Assert.Equal(0, Charges(log));
        Assert.Equal(0, UIManager.planeUnlock[3]);

        // The player confirms: the Java side sends "Positive" to the object and function the dialog was given.
        Match m = Regex.Match(log, @"answer would go to (.+)\.(\w+)\)");
        // The regex takes the target object and method from the log line, and SendMessage delivers
        // the answer to them.
        log = Logged(() => GameObject.Find(m.Groups[1].Value).SendMessage(m.Groups[2].Value, "Positive"));
        Assert.Equal(1, Charges(log));
        Assert.Equal(1, UIManager.planeUnlock[3]);
        Assert.Empty(Debug.Errors);
    }
}
