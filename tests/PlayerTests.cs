/*
 * Flies the player's plane in a real level and checks steering, bullets, damage, death, rebirth,
 * game over and the fire test panel. Level takes a fresh save to the first level with its spawners
 * removed. Shot, Hit and Enemy build enemy bullets and a ground target at run time from bare
 * prefabs. Most assertions read the rendered screen text in p.Last, the PCManager singleton and
 * Engine.Objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player's plane in a level: steering, shooting, being hit, dying, rebirth and the fire test panel.</summary>
public class PlayerTests
{
    static PCManager Pcm { get { return PCManager.PCManagerScript; } }

    /// <summary>A new player's first level, flown in and firing.</summary>
    public static Play Level()
    {
        Play p = new Play();
        // Boots, picks the plane with Confirm, picks the level with Confirm, and waits for the
        // level scene to load.
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 3", "click Confirm", "wait 3");
        // This must come before Start, because NoWaves removes the spawners and score markers
        // before they run.
        p.NoWaves();
        p.Do("click Start", "wait 4");
        Assert.Equal(PCManager.PCSTATE.shoot, Pcm.pcState);
        return p;
    }

    /// <summary>An enemy bullet of that damage placed on the plane (it hits on the next frame).</summary>
    public static void Shot(int damage)
    {
        // Builds the enemy bullet by hand: the NPC_Bullet tag, a trigger collider and a Bullet01
        // carrying the damage. destroyTime is set to 5.
        GameObject prefab = Engine.Prefab("EnemyShot");
        prefab.tag = "NPC_Bullet";
        prefab.AddComponent<BoxCollider>().isTrigger = true;
        prefab.AddComponent<Bullet01>().damage = damage;
        prefab.GetComponent<Bullet01>().destroyTime = 5;
        // Spawned right at the plane's position, so the hit lands on the next frame.
        Object.Instantiate(prefab, Pcm.pcObj.position, Quaternion.identity);
    }

    /// <summary>A hit with no shield charge left and no dodge.</summary>
    public static void Hit(Play p, int damage)
    {
        // Empties the shield charges and sets dodge to 99, so the title's no-shield, no-dodge case
        // applies. The 0.7 s wait lets the hit resolve.
        UIManager.skillNum[1] = 0;
        Pcm.pc[Pcm.currentPC].dodge = 99;
        Shot(damage);
        p.Do("wait 0.7");
    }

    /// <summary>A ground enemy from src (NpcTank) on the Enemy layer, standing x aside and this far ahead of the camera, UIManager.h below it.</summary>
    public static NpcTank Enemy(float x, float ahead, int blood)
    {
        GameObject prefab = Engine.Prefab("Tank");
        // Layer 8 is the one the summary calls the Enemy layer. The 6×6×6 box gives the bullets
        // something to hit.
        prefab.layer = 8;
        prefab.AddComponent<BoxCollider>().size = new Vector3(6, 6, 6);
        NpcTank tank = prefab.AddComponent<NpcTank>();
        tank.gunAxis = prefab.transform;
        // No renderers, plus three blank materials, give the NpcTank script the references it
        // reads without needing real art.
        tank.myRender = new MeshRenderer[0];
        tank.mat = new Material[] { new Material(), new Material(), new Material() };
        tank.maxBlood = blood;
        // Placed relative to the camera's control transform: x sideways, UIManager.h down and
        // ahead forward.
        Vector3 at = UIManager.UIManagerScript.control.position + new Vector3(x, -UIManager.h, ahead);
        return ((GameObject)Object.Instantiate(prefab, at, Quaternion.identity)).GetComponent<NpcTank>();
    }

    static GameObject[] Guns(int type, int level)
    {
        FireType f = Pcm.pcObj.GetComponent<PlaneCtrl>().fireType[type];
        // level picks one of fire01 to fire05, so it ranges from 0 to 4.
        return new[] { f.fire01, f.fire02, f.fire03, f.fire04, f.fire05 }[level];
    }

    [Fact]
    public void PlaneIsBornUnderControlAndSteersTowardTheFingerWithinTheScreen()
    {
        Play p = Level();
        // The new plane is parented under the object tagged Control.
        Assert.Equal("Control", Pcm.pcObj.parent.tag);
        Assert.Contains("plane: shoot at screen (240, 240)", p.Last);
        p.Do("touch 100 300", "wait 2");
        // Touch (100, 300) puts the aim point at (100, 400).
        Assert.Contains("plane: shoot at screen (100, 400)", p.Last);   // a touch aims 100 above the finger
        p.Do("touch 400 760", "wait 2");                                  // the top 15% of the screen is not followed
        Assert.Contains("plane: shoot at screen (100, 400)", p.Last);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void BulletsHitTheEnemyAheadAddComboAndArePooledBackOffScreen()
    {
        Play p = Level();
        NpcTank tank = Enemy(0, 12, 40);
        p.Do("wait 2");
        Assert.False(tank);   // shot down and removed
        Assert.True(UIManager.comboPoint > 0);
        // A tank with 40 blood adds 10 to the score.
        Assert.Contains("ScoreLabel: 10", p.Last);
        p.Do("wait 3");
        GameObject[] bullets = Engine.Objects.Where(g => g.GetComponent<PCBullet01>() != null).ToArray();
        Assert.DoesNotContain(bullets, g => g.name == "CanDestroy");   // the pool of 100 always had one back
        // Every active bullet is within 100 units ahead of the control transform.
        Assert.All(bullets.Where(g => g.activeSelf), g => Assert.True(g.transform.position.z < UIManager.UIManagerScript.control.position.z + 100));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void AHitCostsDamageLessArmourAtLeastOneUnlessDodgedOrTakenByAShieldCharge()
    {
        Play p = Level();
        PC pc = Pcm.pc[Pcm.currentPC];
        pc.armorAtt = 3;
        Hit(p, 10);
        // The plane starts with 30 blood. A hit of 10 against armour 3 costs 7, so 30 − 7 = 23,
        // and the bar shows 23/30.
        Assert.Equal(23, PCManager.blood);
        Assert.Equal(23 / 30f, GameObject.Find("Blood").GetComponent<UISprite>().fillAmount, 3);
        pc.armorAtt = 50;
        Hit(p, 10);
        // Armour 50 exceeds the damage of 10, but the minimum loss of 1 still applies: 23 − 1 =
        // 22.
        Assert.Equal(22, PCManager.blood);

        UIManager.skillNum[1] = 2;   // a stored shield charge takes the hit
        Shot(10);
        p.Do("wait 0.7");
        Assert.Equal(22, PCManager.blood);
        // The absorbed hit uses one shield charge, 2 → 1, and the skill label shows it.
        Assert.Equal(1, UIManager.skillNum[1]);
        Assert.Contains("Skill02Num: 1", p.Last);

        UIManager.skillNum[1] = 0;
        pc.dodge = -99;              // a certain dodge: "miss" and no loss
        Shot(10);
        p.Do("wait 0.1");
        Assert.Equal(22, PCManager.blood);
        Assert.Contains(Engine.Objects, g => g.name == "Miss(Clone)");
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void AtNoBloodThePlaneDiesLosesALifeDropsItsFireAndIsRebornAfterTwoAndAHalfSeconds()
    {
        Play p = Level();
        Transform first = Pcm.pcObj;
        Hit(p, 100);
        Assert.False(first);
        Assert.Equal(PCManager.PCSTATE.rebirthWait, Pcm.pcState);
        // One life remains on the label after this death.
        Assert.Contains("LifeLabel: 1", p.Last);
        // The plane drops a fire-upgrade prop where it died.
        Assert.Contains(Engine.Objects, g => g.name == "PropFireUp(Clone)" && g.activeSelf);
        // Hit already waited 0.7 s, so 0.7 + 1.5 = 2.2 s: still no plane. After another 0.5 s (2.7
        // s in all) it is back with full blood.
        p.Do("wait 1.5");
        Assert.False(Pcm.pcObj);
        p.Do("wait 0.5");
        Assert.True(Pcm.pcObj);
        Assert.Equal(30, PCManager.blood);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void TheFirstGameOverOfASaveGivesAFreeContinueAndTheNextOpensTheFailScreen()
    {
        Play p = Level();
        PCManager.life = 1;
        Hit(p, 100);
        // The first game over on this save restores life to 2 and shows the free-life message.
        // fistDead is then saved as 0, so the free continue is used up.
        Assert.Equal(2, PCManager.life);
        Assert.Contains("message: " + UIManager.FreeLife, p.Last);
        Assert.Equal(0, PlayerPrefs.GetInt("fistDead", 1));
        p.Do("wait 5");
        PCManager.life = 1;
        Hit(p, 100);
        Assert.Equal(0, PCManager.life);
        Assert.Equal(PCManager.PCSTATE.deathWait, Pcm.pcState);
        // 3 s later the game still runs. After one more second the fail screen is up.
        p.Do("wait 3");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        p.Do("wait 1");
        Assert.Equal(UIManager.UISTATE.GameFail, p.State);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void TheFireTestPanelChangesLevelAndTypeAndCallsTheWingmenForSevenSeconds()
    {
        Play p = Level();
        // After presses 1, 1 and 2 the panel label shows fire level 2.
        p.Do("click 1", "click 1", "click 2");
        Assert.Contains("TestFireLevel: fire 2", p.Last);
        p.Do("click 3", "click 3", "click 4");
        Assert.Contains("TestFireType: type 2", p.Last);
        // Button 5 calls the wingmen. Both have every type-1 level-5 gun active.
        p.Do("click 5", "wait 3");
        GameObject[] wingmen = Engine.Objects.Where(g => g.name.StartsWith("Wingman01")).ToArray();
        Assert.Equal(2, wingmen.Length);
        Assert.All(wingmen, w => Assert.True(w.GetComponent<PlaneCtrl>().fireType[1].fire05.All(g => g.activeSelf)));
        p.Do("wait 7");   // their 7 s are over: they leave and the plane keeps fire level 4 of 5
        Assert.Contains("TestFireLevel: fire 4", p.Last);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void AfterATypeAndALevelChangeOnlyTheNewLevelsGunsFire()
    {
        Play p = Level();
        p.Do("click 3", "click 1");
        // After presses 3 and 1, only type 1 level 1 of the 3×5 gun sets may be active.
        for (int t = 0; t < 3; t++)
            for (int n = 0; n < 5; n++)
                Assert.All(Guns(t, n), g => Assert.Equal(t == 1 && n == 1, g.activeSelf));
    }
}
