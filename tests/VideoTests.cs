/*
 * Covers rewarded videos, the message panel and the SDK test screen, using
 * SdkTestSwitches.VideoWatched to choose whether a video counts as watched. GameMgmt builds a Play
 * under that build type and then restores PaymentJoy. The last test checks the answers the Testing
 * scene logs to Debug.Errors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Issue 12: rewarded videos, the message panel and the SDK test screen.
public class VideoTests
{
    static Play GameMgmt()
    {
        // The finally block puts the build type back even if construction throws, so later tests
        // start as PaymentJoy.
        Boot.Type = BuildType.GameMgmt;
        try { return new Play(); }
        finally { Boot.Type = BuildType.PaymentJoy; }
    }

    [Fact]
    public void SelectPlaneVideoGivesDiamondsOnlyWhenWatched()
    {
        Play p = GameMgmt();
        // Without a watched video, the plane screen's video button grants nothing.
        p.Do("wait 3", "click 1", "wait 5", "click video");
        Assert.Equal(0, UIManager.Diamonds);
        SdkTestSwitches.VideoWatched = true;
        p.Do("click video");
        Assert.Equal(2, UIManager.Diamonds);
        // The diamonds label shows the new count after one more frame.
        Assert.Contains("DiamondsLabel: 2", p.Do("wait 0.1"));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void WatchVideoGetAwardRunsTheRewardOrTheFailureAction()
    {
        new Play();
        UIManager ui = UIManager.UIManagerScript;
        List<string> ran = new List<string>();
        // Under the default build type the call returns false and runs neither action.
        Assert.False(ui.WatchVideoGetAward(-1, () => ran.Add("reward"), () => ran.Add("fail")));
        Assert.Empty(ran);   // PaymentJoy asks no ad SDK
        ui.buildType = BuildType.GameMgmt;
        // With GameMgmt and no watched video, only the failure action runs and isLookSuccess stays
        // false.
        ui.WatchVideoGetAward(-1, () => ran.Add("reward"), () => ran.Add("fail"));
        Assert.Equal(new[] { "fail" }, ran);
        Assert.False(ui.isLookSuccess);
        SdkTestSwitches.VideoWatched = true;
        ui.WatchVideoGetAward(-1, () => ran.Add("reward"), () => ran.Add("fail"));
        Assert.Equal(new[] { "fail", "reward" }, ran);
        Assert.True(ui.isLookSuccess);
    }

    [Fact]
    public void ResurgenceByVideoRevivesWithTwoLives()
    {
        Play p = GameMgmt();
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 3", "click Confirm", "wait 3", "click Start", "wait 4");
        PCManager.life = 0;
        // Forces the fail screen with zero lives before trying to revive.
        UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameFail);
        p.Do("wait 5", "click Resurgence", "wait 1");
        Assert.Equal(UIManager.UISTATE.GameFail, p.State);   // no video: no revive
        SdkTestSwitches.VideoWatched = true;
        p.Do("click Resurgence", "wait 1");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Assert.Equal(2, PCManager.life);
        // The revive restores two lives, and time runs at normal speed again.
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void MessagePanelShowsTheTextThenHides()
    {
        Play p = new Play();
        UIManager.SetMessage("Hello there");
        Assert.Contains("MessageLabel: Hello there", p.Do("wait 1"));
        Assert.Contains("message: Hello there", p.Last);
        // 1 s after SetMessage the text is shown. After 1.5 s more it is gone.
        Assert.DoesNotContain("message:", p.Do("wait 1.5"));
    }

    [Fact]
    public void TestingScreenButtonsRunTheirSdkCallsAndLogTheAnswers()
    {
        Play p = new Play("Testing");
        Assert.Contains("Text: 播放视频/视频-5", p.Last);
        p.Do("click 获取UID");
        // Each button press appends one line to Debug.Errors, so the indices follow the click
        // order: 0 for the first press, then 1 to 3.
        Assert.Equal(new[] { "UID:" }, Debug.Errors);
        p.Do("click 调用计费", "click 获取原生广告数据", "click 播放视频/视频-2");
        Assert.StartsWith("计费失败", Debug.Errors[1]);
        Assert.Equal("没有获取到原生广告数据", Debug.Errors[2]);
        Assert.Equal("push_video 播放失败 原因:LOAD_VIDEO_ERROR", Debug.Errors[3]);
    }
}
