/*
 * Exercises pickups, the HUD skill buttons, and the offers in a level and on the loading screen.
 * Drop spawns pickups through ObjectBuffer at UIManager.h below the camera, as enemy drops are
 * placed; a pickup whose activeSelf turns false has been collected. Billing stays unpaid until a
 * test sets SdkTestSwitches.Paid, so each offer is checked first for granting nothing and then for
 * what it grants.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pickups, the HUD's two skills and the in-level offers (billing answers unpaid unless a test sets it paid).</summary>
public class PickupSkillTests
{
    static PCManager Pcm { get { return PCManager.PCManagerScript; } }

    /// <summary>A pickup dropped as enemies drop it: UIManager.h below the camera, this far ahead.</summary>
    static GameObject Drop(GameObject prefab, float ahead)
    {
        return ObjectBuffer.InstantiateObject(prefab, UIManager.UIManagerScript.gameCamera.transform.position + new Vector3(0, -UIManager.h, ahead), Quaternion.identity);
    }

    [Fact]
    public void FlyingOverAPickupAppliesItOnceAndPoolsIt()
    {
        Play p = PlayerTests.Level();
        GameObject fire = Drop(Levels.FireUp, 8);
        p.Do("touch 240 380", "wait 2");
        Assert.False(fire.activeSelf);
        GameObject gold = Drop(Levels.Gold, 8);
        p.Do("wait 0.3");
        Vector3 at = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(gold.transform.Find("Body").position);
        // The touch goes 100 pixels below the gold's Body on screen, formatted with the invariant
        // culture so the command always parses.
        p.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "touch {0:F0} {1:F0}", at.x, at.y - 100), "wait 2");
        Assert.False(gold.activeSelf);
        // One fire pickup raises fireLevel to 1, which the HUD shows as fire 2; the gold adds 10.
        Assert.Equal(1, Pcm.pc[Pcm.currentPC].fireLevel);
        Assert.Equal(10, UIManager.goldsTemp);
        Assert.Contains("GoldLabel: 10", p.Last);
        Assert.Contains("TestFireLevel: fire 2", p.Last);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void PickupsFillBloodToThirtyAddAShieldChargeALifeAndFullFire()
    {
        Play p = PlayerTests.Level();
        PCManager.blood = 20;
        int shields = UIManager.skillNum[1], lives = PCManager.life;
        foreach (GameObject prefab in new[] { Levels.Blood, Levels.Shield, Levels.Life, Levels.FireFull })
        {
            // Dropping at the plane's depth from the camera puts each pickup on the plane, so one
            // second is enough to collect it.
            Drop(prefab, Pcm.pcObj.position.z - UIManager.UIManagerScript.gameCamera.transform.position.z);
            p.Do("wait 1");
        }
        // Blood goes from 20 up to 30.
        Assert.Equal(30, PCManager.blood);
        Assert.Equal(shields + 1, UIManager.skillNum[1]);
        Assert.True(PCManager.shieldTrans);
        Assert.Equal(lives + 1, PCManager.life);
        // FireFull takes fireLevel to 4 and brings two Wingman01 objects.
        Assert.Equal(4, Pcm.pc[Pcm.currentPC].fireLevel);
        Assert.Equal(2, Engine.Objects.Count(g => g.name.StartsWith("Wingman01")));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void Skill01UsesACountStrikesWhatItCoversShakesAndCoolsDown()
    {
        Play p = PlayerTests.Level();
        NpcTank tank = PlayerTests.Enemy(10, 12, 1000);   // aside, out of the guns' line
        p.Do("click Skill01");
        Assert.Equal(2, UIManager.skillNum[0]);              // still cooling down from the plane's birth
        // After 1.5 s the cooldown lets the skill fire; the count drops to 1 and is saved.
        p.Do("wait 1.5", "click Skill01", "wait 1.1");
        Assert.Contains("Skill01Num: 1", p.Last);
        Assert.Equal(1, PlayerPrefs.GetInt("skillNum0"));
        // The strike shakes the HUD, and a second later the tank set out of the guns' line is
        // gone, so the skill killed it.
        Assert.True(UIManager.isGameRunUIShack);
        p.Do("wait 1");
        Assert.False(tank);
        UISprite wait = GameObject.Find("Skill01Wait").GetComponent<UISprite>();
        // Part way through the cooldown the wait sprite is between 0.4 and 0.7 full and the
        // button's collider is off.
        Assert.InRange(wait.fillAmount, 0.4f, 0.7f);
        Assert.False(GameObject.Find("Skill01").GetComponent<BoxCollider>().enabled);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void WithNoSkill01LeftTheTipOffersThePackThroughBilling()
    {
        Play p = PlayerTests.Level();
        UIManager.skillNum[0] = 0;
        p.Do("click SkillTip");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);   // unpaid: play goes on, nothing granted
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, UIManager.skillNum[0]);
        SdkTestSwitches.Paid = true;
        p.Do("click SkillTip");
        Assert.Equal(4, UIManager.skillNum[0]);              // five bought, one used at once
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void Skill02TurnsEnemyBulletsToGoldAndItsLastChargeRemovesTheShield()
    {
        Play p = PlayerTests.Level();
        Pcm.DestroyShield();
        // An object tagged NPC_Bullet under ObjectBuffer, with a child 10 units ahead of the
        // plane, is set up for Skill02 to find as an enemy bullet.
        GameObject pool = new GameObject("EnemyBullets");
        pool.tag = "NPC_Bullet";
        pool.transform.parent = GameObject.Find("ObjectBuffer").transform;
        GameObject bullet = new GameObject("EnemyBullet");
        bullet.transform.parent = pool.transform;
        bullet.transform.position = Pcm.pcObj.position + new Vector3(0, 0, 10);
        p.Do("click Skill02");
        Assert.False(bullet.activeSelf);
        // The bullet is replaced by an active PropGold more than 5 units ahead of the plane.
        Assert.Contains(Engine.Objects, g => g.name == "PropGold(Clone)" && g.activeSelf && g.transform.position.z > Pcm.pcObj.position.z + 5);
        Assert.Contains("Skill02Num: 1", p.Last);
        p.Do("wait 0.3");
        Assert.True(PCManager.shieldTrans.Find("Wave").gameObject.activeSelf);   // the shield's wave shows
        // Using the last charge removes the shield, so shieldTrans compares false.
        p.Do("wait 1", "click Skill02", "wait 0.1");
        Assert.Contains("Skill02Num: 0", p.Last);
        Assert.False(PCManager.shieldTrans);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void Skill05PausesForTheGiftWhichClosesOrIsBoughtOnlyWhenPaid()
    {
        Play p = PlayerTests.Level();
        // Skill05 pauses play for the gift; close resumes play and destroys the GiftTip.
        p.Do("click Skill05");
        Assert.Equal(UIManager.UISTATE.GamePause, p.State);
        Assert.Equal(0f, Time.timeScale);
        p.Do("click close");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain(Engine.Objects, g => g.name == "GiftTip(Clone)");
        // An unpaid buy resumes play but leaves both counts and life at 2; a paid one adds 10 to
        // each count and 5 lives.
        p.Do("click Skill05", "click buy");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Assert.Equal(new[] { 2, 2 }, UIManager.skillNum.Take(2));
        Assert.Equal(2, PCManager.life);
        SdkTestSwitches.Paid = true;
        p.Do("click Skill05", "click buy");
        Assert.Equal(new[] { 12, 12 }, UIManager.skillNum.Take(2));
        Assert.Equal(7, PCManager.life);
        Assert.Contains("LifeLabel: 7", p.Last);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void TheLoadingScreensOffersGrantWhatTheirTypeSaysOnlyWhenPaid()
    {
        Play p = new Play();
        // The clicks stop on the Loading screen before Start, where the offers are shown.
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 3", "click Confirm", "wait 1");
        Assert.Equal(UIManager.UISTATE.Loading, p.State);
        p.Do("click Skill01");
        Assert.Equal(2, UIManager.skillNum[0]);
        SdkTestSwitches.Paid = true;
        // After these paid offers the three counts read 22, 12 and 12 and life reads 12; the first
        // count is also saved under skillNum0.
        p.Do("click Skill01", "click Skill03", "click Skill04", "click Skill05");
        Assert.Equal(new[] { 22, 12, 12 }, UIManager.skillNum);
        Assert.Equal(12, PCManager.life);
        Assert.Contains("SkillNum0: 22", p.Last);
        Assert.Equal(22, PlayerPrefs.GetInt("skillNum0"));
        Assert.Empty(Debug.Errors);
    }
}
