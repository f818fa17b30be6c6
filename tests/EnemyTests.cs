using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    // Into level n (0-based) as a player reaches it, once levels up to n are open; setup runs in SelectLevels.
    static Play Level(int n, params string[] setup)
    {
        Play p = new Play();
        for (int i = 0; i <= n; i++) UIManager.levelUnlock[i] = 1;
        UIManager.openLevels = n + 2;
        UIManager.skillNum[1] = 0;   // no shield charges: hits reach the plane
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 3");
        p.Do(setup);
        p.Do("click Confirm", "wait 3", "click Start");
        return p;
    }

    static T[] Live<T>() where T : Component
    {
        return Engine.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    static void WaitFor(Play p, Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.5f) p.Do("wait 0.5");
        Assert.True(done());
    }

    [Fact]
    public void APlaneWaveFliesIsCountedOnScreenAndDiesToThePlayersFireWithScoreOnTheHud()
    {
        Play p = Level(0);
        ScoreRay marker = Live<ScoreRay>().OrderBy(s => s.transform.position.z).First();
        // The first plane enters the screen and is counted; the plane passes over the score marker in its path.
        WaitFor(p, () => UIManager.ScreenNpcNum > 0, 10);
        NpcPlane01 plane = Live<NpcPlane01>().First(InScreen);
        Vector3 from = plane.transform.position;
        p.Do("wait 0.5");
        Assert.NotEqual(from, plane.transform.position);
        // The player's stream hits it: the combo counts and the kill pays 20 once, shown on the HUD.
        WaitFor(p, () => UIManager.enemyNum[0] > 0 && !marker, 10);
        Assert.Contains("Combo: " + UIManager.comboPoint, p.Do("show"));
        Assert.Equal(300 + 20 * UIManager.enemyNum[0], UIManager.scoreTemp);
        Assert.Contains("ScoreLabel: " + UIManager.scoreTemp, p.Last);
        // The count follows each plane in and out of the screen.
        WaitFor(p, () => !plane || !InScreen(plane), 8);
        Assert.Equal(UIManager.ScreenNpcNum, Live<NpcPlane>().Count(InScreen));
        Assert.Empty(Debug.Errors);
    }

    static bool InScreen(NpcPlane n)
    {
        return (bool)typeof(NpcPlane).GetField("inScreen", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(n);
    }

    static bool OnScreen(Transform t)
    {
        Vector3 s = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(t.position);
        return s.x > 0 && s.x < Screen.width && s.y > 0 && s.y < Screen.height;
    }

    [Fact]
    public void GroundUnitsDriveInAndDieToFireWhileOnesLeftBehindGoWithoutReward()
    {
        Play p = Level(2);
        // The tank in the player's line comes down the screen, turns along its waypoints and is shot.
        WaitFor(p, () => Live<NpcTank>().Length > 0, 15);
        NpcTank tank = Live<NpcTank>()[0];
        Assert.Equal(tank.transform, tank.flower.transform.parent);
        Quaternion heading = tank.transform.rotation;
        p.Do("wait 0.5");
        Assert.NotEqual(heading, tank.transform.rotation);
        int score = UIManager.scoreTemp;
        WaitFor(p, () => UIManager.enemyNum[2] == 1, 10);
        Assert.False(tank);
        Assert.True(UIManager.scoreTemp >= score + 10);
        // The battery off to the side stays on screen, then the exit box removes it unpaid.
        WaitFor(p, () => Live<NpcBattery>().Length == 1, 10);
        NpcBattery battery = Live<NpcBattery>()[0];
        WaitFor(p, () => OnScreen(battery.transform) && UIManager.ScreenNpcNum > 0, 3);
        WaitFor(p, () => !battery, 20);
        Assert.Equal(0, UIManager.enemyNum[3]);
        Assert.Empty(Debug.Errors);
    }
}
