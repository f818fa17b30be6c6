/*
 * Drives whole play sessions through the Play helper to check the pause, win and fail screens,
 * using static UIManager and PCManager fields both as setup and as the values read back. Lose
 * forces a game over by draining the last life. Win opens and closes the win screen directly, and
 * Missions rewrites a level's four missions before calling Win, so tests that only need the win
 * screen's bookkeeping never play a level. Most tests end by asserting that Debug.Errors is empty,
 * so any error logged during the flow fails them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndgameTests
{
    /// <summary>The last life goes (the free continue of a first game over already used).</summary>
    static void Lose()
    {
        // Clearing fistDead and the shield count skillNum[1] leaves nothing to absorb the damage
        // or continue the game, so the next death ends it.
        UIManager.UIManagerScript.fistDead = false;
        UIManager.skillNum[1] = 0;
        PCManager.life = 1;
        PCManager.blood = 1;
        PCManager pcm = PCManager.PCManagerScript;
        // Damage is applied one engine step at a time until the plane leaves the shoot state; the
        // cap of 20 bounds the loop if the state never changes.
        for (int i = 0; i < 20 && pcm.pcState == PCManager.PCSTATE.shoot; i++) { pcm.PCApplyDamage(100); Engine.Step(); }
    }

    /// <summary>
    /// Indexes the manager's menu table by the UISTATE's integer value.
    /// </summary>
    static UIMenu Menu(UIManager.UISTATE s) { return UIManager.UIManagerScript.currentMenu[(int)s]; }

    /// <summary>Opens the win screen for a level as GameOver's delayed call does, lets it start, and closes it again.</summary>
    static GameWin Win(int level, Play p, float wait = 0)
    {
        UIManager.curLevelID = level;
        // Step lets the new screen start; the wait then lets its timed work run before the screen
        // is read.
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameWin);
        Engine.Step();
        p.Do("wait " + wait);
        // The component is taken before its object is destroyed, so the returned reference still
        // carries the fields the caller asserts on.
        GameWin w = Menu(UIManager.UISTATE.GameWin).menu.GetComponent<GameWin>();
        // Destroying the screen and stepping again clears it, so the next call to Win opens a
        // fresh one.
        Object.Destroy(w.gameObject);
        Engine.Step();
        return w;
    }

    [Fact]
    public void PauseStopsTimeAndEachOfItsButtonsWorks()
    {
        Play p = PlayerTests.Level();
        p.Do("click Pause");
        // Time.time is read right after pausing; the equality below shows that a second of waiting
        // advanced no game time.
        float t = Time.time;
        p.Do("wait 1");
        Assert.Equal(UIManager.UISTATE.GamePause, p.State);
        Assert.Equal(t, Time.time);
        // Each settings button flips its static flag at once, so the flag is read straight after
        // the click.
        p.Do("click Vibrate");
        Assert.False(UIManager.playVibrate);
        p.Do("click Setting", "wait 1");
        Assert.False(UIManager.playMusic);
        Assert.Equal(UIManager.UISTATE.GameSetting, p.State);
        p.Do("click On", "wait 1");
        Assert.True(UIManager.playMusic);
        Assert.Equal(UIManager.UISTATE.GamePause, p.State);
        p.Do("click Continue", "wait 1");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        // After Continue, game time moves again; the 0.9 bound leaves room below the full second.
        Assert.True(Time.time > t + 0.9f);

        // The old HUD and a raised fire level are kept so the restart can be checked: the old HUD
        // compares false, only one clone remains, and fireLevel is back to 0.
        GameRun hud = GameRun.game_run;
        PCManager.PCManagerScript.pc[0].fireLevel = 2;
        // Escape reopens the pause screen, whose Restart button is used here.
        p.Do("key Escape", "click Restart", "wait 3");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Assert.False(hud);
        Assert.Single(Engine.Objects, g => g.name == "GameRun(Clone)");
        Assert.Equal(0, PCManager.PCManagerScript.pc[0].fireLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void WinningALevelCountsUpTheTakingsAndNextGoesToPlaneSelection()
    {
        Play p = PlayerTests.Level();
        // The win screen shows these takings both as this level's and as totals, counting up from
        // 0.
        UIManager.scoreTemp = 1600;
        UIManager.goldsTemp = 150;
        UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
        // GameOver delays the win screen: at 7.5 s play is still running, and by 8.1 s the screen
        // is up with its score still at 0.
        p.Do("wait 7.5");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        p.Do("wait 0.6");
        Assert.Equal(UIManager.UISTATE.GameWin, p.State);
        Assert.Contains("CurScoreLabel: 0\n", p.Last);
        p.Do("wait 5");
        Assert.Contains("CurScoreLabel: 1600\n", p.Last);
        Assert.Contains("TotalScoreLabel: 1600\n", p.Last);
        Assert.Contains("CurGoldLabel: 150\n", p.Last);
        Assert.Contains("TotalGoldLabel: 150\n", p.Last);
        // Winning level 0 unlocks level 1.
        Assert.Equal(1, UIManager.levelUnlock[1]);
        p.Do("click Next", "wait 3");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        // Next leaves the game scene, so the current scene name reads "Null".
        Assert.Equal("Null", Engine.CurrentScene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void EscapeOnTheWinScreenReturnsToTheMainMenu()
    {
        Play p = PlayerTests.Level();
        UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
        // Nine seconds lets the delayed win screen open before Escape is pressed.
        p.Do("wait 9", "key Escape", "wait 3");
        Assert.Equal(UIManager.UISTATE.MainMenu, p.State);
        // Pressing the main menu's first button afterwards checks that the menu still answers.
        p.Do("wait 3", "click 1", "wait 5");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void LosingALevelFreezesTheGameAndReturnLeavesAWorkingMainMenu()
    {
        Play p = PlayerTests.Level();
        Lose();
        // 4.2 s covers the delay before the fail screen, which then stops time.
        p.Do("wait 4.2");
        Assert.Equal(UIManager.UISTATE.GameFail, p.State);
        Assert.Equal(0f, Time.timeScale);
        p.Do("wait 2");
        // Two seconds after the fail screen opens, its countdown reads 8.
        Assert.Contains("TimerLabel: 8\n", p.Last);
        p.Do("click Resurgence", "wait 1");   // no video to watch: the countdown goes on
        Assert.Equal(UIManager.UISTATE.GameFail, p.State);
        Assert.Contains("TimerLabel: 7\n", p.Last);
        // Up opens plane selection focused on the attack upgrade; Return1 there goes back to the
        // fail screen, which is still frozen.
        p.Do("click Up", "wait 1");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Equal("UpAtt", UIManager.UIFocus);
        p.Do("click Return1", "wait 1");
        Assert.Equal(UIManager.UISTATE.GameFail, p.State);
        // Return from the fail screen reaches the main menu and restores timeScale to 1.
        p.Do("click Return", "wait 3");
        Assert.Equal(UIManager.UISTATE.MainMenu, p.State);
        Assert.Equal(1f, Time.timeScale);
        p.Do("wait 3", "click 1", "wait 5");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void TheFailCountdownEndsInRestartAndTheEndlessLevelKeepsItsBestTime()
    {
        Play p = PlayerTests.Level();
        // The id is set after the level has started, so only the fail path sees the level as
        // endless.
        UIManager.curLevelID = 8;   // the endless level
        // The table is kept high to low: this run's 13 s goes in at index 2, shifting 2 to index 3
        // and dropping the 0.
        UIManager.EndlessRank = new int[] { 30, 20, 2, 0 };
        p.Do("wait 5");
        Lose();
        // The extra 9 s runs the countdown close to its end with the screen still up; three more
        // seconds let it expire into plane selection.
        p.Do("wait 4.2", "wait 9");
        Assert.Equal(UIManager.UISTATE.GameFail, p.State);
        p.Do("wait 3");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(UIManager.isGameFail);
        // 4 s flown before the wait, 5 more, 4 until the fail screen froze the game
        Assert.Equal(new int[] { 30, 20, 13, 2 }, UIManager.EndlessRank);
        // The new entry is saved under the key for its index.
        Assert.Equal(13, PlayerPrefs.GetInt("EndlessRank2"));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void WinStarsFollowTheThresholdsAndTheBestIsKept()
    {
        Play p = new Play();
        // Level 1 needs 100 for two stars and 200 for three.
        PCManager.PCManagerScript.star[1] = new Star { TwoStar = 100, ThreeStar = 200 };
        // Traced: 99 gives 1, 100 gives 2 since the threshold counts, 200 gives 3, and 150 shows 2
        // while the kept best stays 3.
        int[] scores = { 99, 100, 200, 150 };
        int[] shown = { 1, 2, 3, 2 };
        int[] kept = { 1, 2, 3, 3 };
        for (int i = 0; i < scores.Length; i++)
        {
            UIManager.scoreTemp = scores[i];
            GameWin w = Win(1, p, 1.6f);
            Assert.Equal(shown[i], w.StarsObj.Count(s => s.activeSelf));
            Assert.Equal(kept[i], UIManager.LevelStars[1]);
            Assert.Equal(kept[i], PlayerPrefs.GetInt("LevelStars1"));
        }
    }

    [Fact]
    public void WinUnlocksTheNextLevelAndSavesTakingsWinsAndDifficulty()
    {
        Play p = new Play();
        // The takings add to the saved totals: golds 40 + 60 = 100 and score 1000 + 99 = 1099.
        UIManager.golds = 40;
        UIManager.score = 1000;
        UIManager.goldsTemp = 60;
        UIManager.scoreTemp = 99;
        Win(6, p);
        // Winning level 6 unlocks level 7.
        Assert.Equal(1, PlayerPrefs.GetInt("levelUnlock7"));
        Assert.Equal(100, PlayerPrefs.GetInt("golds"));
        Assert.Equal(1099, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt("wincount"));
        Assert.Equal(1, UIManager.FacilityValue);   // only levels from id 7 raise the difficulty
        UIManager.goldsTemp = UIManager.scoreTemp = 0;
        // With the takings cleared, the first win at level 7 raises FacilityValue from 1 to 2 and
        // unlocks level 8.
        Win(7, p);
        Assert.Equal(1, PlayerPrefs.GetInt("levelUnlock8"));
        Assert.Equal(2, PlayerPrefs.GetInt("FacilityValue"));
        Win(7, p);   // won again on easy: stays
        Assert.Equal(2, UIManager.FacilityValue);
        // Playing at difficulty 2, matching the current FacilityValue, lets the next win raise it
        // to 3; after four wins the count reads 4.
        UIManager.gameFacilityValue = 2;
        Win(7, p);
        Assert.Equal(3, PlayerPrefs.GetInt("FacilityValue"));
        Assert.Equal(4, PlayerPrefs.GetInt("wincount"));
        Assert.Empty(Debug.Errors);
    }

    /// <summary>Sets a level's four missions (type, number pairs), wins it and reads back which were met.</summary>
    static string Missions(Play p, int level, params object[] m)
    {
        // The missions are written into the GameWin of the stored win menu, so the screen Win
        // opens next reads them.
        MissionList[] list = Menu(UIManager.UISTATE.GameWin).obj.GetComponent<GameWin>().levelMission[level].missionList;
        // Arguments alternate missionType and MissionNumber, and exactly eight are read.
        for (int i = 0; i < 4; i++) list[i] = new MissionList { missionType = (MissionType)m[2 * i], MissionNumber = (int)m[2 * i + 1] };
        Win(level, p);
        // Returns the recorded flags of the level's four slots joined by spaces, for example "1 1
        // 0 1".
        return string.Join(" ", Enumerable.Range(0, 4).Select(i => UIManager.LevelMissionList[level, i]));
    }

    [Fact]
    public void WinRecordsEachKindOfMissionThatWasMet()
    {
        Play p = new Play();
        UIManager.scoreTemp = 5000;
        UIManager.MaxComboPoint = 30;
        UIManager.HurtNumber = 2;
        UIManager.enemyNum = new int[] { 3, 2, 4, 1, 5, 0 };   // planes, large planes, tanks, batteries, boats
        UIManager.gameFacilityValue = 2;
        // The expected flags show strict comparisons: combo 30 beats 29 and score 5000 beats 4999,
        // but ScoreMore 5000 is missed by exactly 5000; HardPass is met at difficulty 2.
        Assert.Equal("1 1 0 1", Missions(p, 0, MissionType.Combo, 29, MissionType.HardScoreMore, 4999, MissionType.ScoreMore, 5000, MissionType.HardPass, 0));
        UIManager.gameFacilityValue = 1;
        // At difficulty 1 both hard missions fail; 5000 is less than 5001, but 2 hurts do not
        // count as fewer than 2.
        Assert.Equal("0 1 0 0", Missions(p, 1, MissionType.HardScoreMore, 4000, MissionType.ScoreLess, 5001, MissionType.HurtLess, 2, MissionType.HardPass, 0));
        Assert.Equal("1 0 1 0", Missions(p, 2, MissionType.DestroyLandUnitsMore, 4, MissionType.DestroyPlaneMore, 5, MissionType.DestroyLargeAircraftMore, 1, MissionType.DestroyBatteryMore, 1));
        // One battery is fewer than 2, five boats beat 4 and two hurts are fewer than 3, but a
        // combo of 30 does not beat 30.
        Assert.Equal("1 1 1 0", Missions(p, 3, MissionType.DestroyBatteryLess, 2, MissionType.DestroyBoatMore, 4, MissionType.HurtLess, 3, MissionType.Combo, 30));
        Assert.Empty(Debug.Errors);
    }
}
