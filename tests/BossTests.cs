using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level bosses, fought from the menus with their health scaled down through the Bosses knobs.</summary>
public class BossTests : IDisposable
{
    public void Dispose() { Bosses.Health = 1; Bosses.Delay = 0; }

    // Plays level (1-based) from the main menu; the boss comes as soon as the spawner's timers start.
    static Play Level(int level, float health)
    {
        Bosses.Delay = 0.5f;
        Bosses.Health = health;
        Play p = new Play();
        for (int i = 0; i < level; i++) UIManager.levelUnlock[i] = 1;
        UIManager.skillNum[0] = 20;
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 1", "click Confirm", "wait 1.5", "click Start");
        Assert.Equal("GameScene0" + level, Engine.CurrentScene);
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Assert.Null(Find<Boss>());   // not before bossTime
        return p;
    }

    static int Live(string name) { return Engine.Objects.Count(g => g.name == name); }
    // Rewards the boss has dropped: pooled copies placed in the field (the player may have picked them up).
    static int Drops() { return Engine.AllObjects.Count(g => g.name == "BossReward(Clone)" && g.transform.position != Vector3.zero); }

    static T Find<T>() where T : Component { return Engine.Objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null); }

    [Theory]
    [InlineData(1, typeof(Boss01), 0.2f, 101, 6)]   // clip-timed phases; body always hittable
    [InlineData(2, typeof(Boss04), 0.1f, 54, 0)]    // lowers the camera, stops the scroll, sweeps
    [InlineData(3, typeof(Boss05), 0.1f, 101, 6)]   // four parts, then the body
    [InlineData(4, typeof(Boss06), 0.1f, 101, 6)]   // intro clip, guns by health
    [InlineData(5, typeof(Boss07), 0.1f, 64, 6)]    // three stages of parts while backing down
    [InlineData(6, typeof(Boss08), 0.1f, 64, 6)]    // rises, two turrets, then three parts
    [InlineData(7, typeof(Boss09), 0.1f, 101, 15)]  // speeds the scroll between four turret groups
    [InlineData(8, typeof(Boss11), 0.1f, 101, 0)]   // stops the scroll; its turret opens and hides
    public void EachLevelsBossFightsInItsPhasesUntilItDiesAndTheLevelIsWon(int level, Type type, float health, float cameraBelow, float speed)
    {
        Play p = Level(level, health);
        Boss boss = null;
        bool fired = false, exposed = false;
        float lowest = 101;
        int before = 0;
        HashSet<float> speeds = new HashSet<float>();
        // The plane fires on its own; once the boss has opened fire the player bombs it every 3 s.
        for (int i = 0; i < 80 && !UIManager.bossOver; i++)
        {
            before = UIManager.scoreTemp;
            p.Do(fired && i % 6 == 0 ? "click Skill01" : "show", "wait 0.5");
            boss = boss ?? Find<Boss>();
            fired |= Live("BossBullet(Clone)") > 0;
            exposed |= Engine.Objects.Any(g => g.layer == 8 && (g.GetComponent<BoxCollision>() || g.GetComponent<Boss>()));
            lowest = Math.Min(lowest, UIManager.UIManagerScript.control.position.y);
            speeds.Add(UIManager.UIManagerScript.controlScript.moveSpeed);
        }
        Assert.True(UIManager.bossOver, "the boss did not die");
        Assert.IsType(type, boss);
        Assert.True(fired && exposed);
        Assert.True(lowest < cameraBelow, "camera at " + lowest);
        Assert.Contains(speed, speeds);
        Assert.All(Engine.Objects.Where(g => g.GetComponent<BoxCollision>()), g => Assert.Equal(0, g.layer));
        Assert.Null(GameObject.FindGameObjectWithTag("NpcCreat"));

        Assert.True(UIManager.scoreTemp - before >= 300);
        p.Do("wait 1");
        Assert.True(Live("BossExplosion(Clone)") > 0);
        p.Do("wait 3");
        Assert.Equal(1, Drops());
        p.Do("wait 3.4");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        p.Do("wait 0.7");
        Assert.Equal(UIManager.UISTATE.GameWin, p.State);
        Assert.Equal(0, Live("BossBullet(Clone)"));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void APartDiesOnceAndThePlanesFireThenPassesThroughIt()
    {
        // Boss05's chin turret sits in the plane's line of fire; the boss counts every MyDead it gets
        // and opens its body after the fourth.
        Play p = Level(3, 0.05f);
        Boss05 boss = null;
        for (int i = 0; i < 20 && (boss == null || boss.obj[0].layer != 8); i++) { p.Do("wait 0.5"); boss = boss ?? Find<Boss05>(); }
        Assert.Equal(8, boss.obj[0].layer);
        for (int i = 0; i < 20 && boss.obj[0].layer == 8; i++) p.Do("wait 0.5");
        Assert.Equal(0, boss.obj[0].layer);
        p.Do("wait 3");
        Assert.Equal(0, boss.gameObject.layer);
        Assert.Equal(1.5f, boss.flower[4].intervalTime);
        Assert.Equal(new[] { 8, 8, 8 }, boss.obj.Skip(1).Select(o => o.layer));
        Assert.False(boss.flower[0].enabled);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void Boss06sGunsFollowItsHealth()
    {
        // 4000 health at Easy: below 70% only gun 1 fires, below 50% only gun 0.
        Play p = Level(4, 1);
        Boss06 boss = null;
        for (int i = 0; i < 60 && (boss == null || !boss.flower[0].enabled); i++) { p.Do("wait 0.5"); boss = boss ?? Find<Boss06>(); }
        boss.maxBlood = 2600;
        p.Do("wait 0.1");
        Assert.Equal(new[] { false, true }, boss.flower.Select(f => f.enabled));
        boss.maxBlood = 1800;
        p.Do("wait 0.1");
        Assert.Equal(new[] { true, false }, boss.flower.Select(f => f.enabled));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void TheBossIsRewardedOnceWhenItDiesDuringAHold()
    {
        // Boss04 holds 3 s at each end of its sweep; the bomb strikes 2 s after the click.
        Play p = Level(2, 0.1f);
        Boss04 boss = null;
        for (int i = 0; i < 200 && (boss == null || boss.transform.position.x <= 0); i++) { p.Do("wait 0.1"); boss = boss ?? Find<Boss04>(); }
        p.Do("click Skill01", "wait 2.5");
        Assert.True(UIManager.bossOver);
        p.Do("wait 3");
        Assert.Equal(1, Drops());
        Assert.Empty(Debug.Errors);
    }
}
