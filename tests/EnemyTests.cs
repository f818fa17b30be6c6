using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static EnemyPlay;

public static class EnemyPlay
{
    // Into level n (0-based) as a player reaches it, once levels up to n are open; setup runs in SelectLevels.
    public static Play Enter(int n, Play p = null, params string[] setup)
    {
        p = p ?? new Play();
        for (int i = 0; i <= n; i++) UIManager.levelUnlock[i] = 1;
        UIManager.openLevels = n + 2;
        UIManager.skillNum[1] = 0;   // no shield charges: hits reach the plane
        p.Do("wait 3", "click 1", "wait 5", "click Confirm", "wait 3");
        p.Do(setup);
        p.Do("click Confirm", "wait 3", "click Start");
        return p;
    }

    public static T[] Live<T>() where T : Component
    {
        return Engine.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    public static void WaitFor(Play p, Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.25f) p.Do("wait 0.25");
        Assert.True(done());
    }
}

public class EnemyTests
{
    [Fact]
    public void APlaneWaveFliesIsCountedOnScreenAndDiesToThePlayersFireWithScoreOnTheHud()
    {
        Play p = Enter(0);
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
        Play p = Enter(2);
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
        WaitFor(p, () => !battery, 30);
        Assert.Equal(0, UIManager.enemyNum[3]);
        Assert.Empty(Debug.Errors);
    }
}

public class EnemyRuleTests
{
    static T Spawn<T>(Transform prefab, float x) where T : Component
    {
        Transform t = (Transform)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, UIManager.UIManagerScript.control.position.z + 10), Quaternion.identity);
        Engine.Step();
        return t.GetComponentInChildren<T>();
    }

    // A plane from the level's own wave spawner, placed off the player's line.
    static NpcPlane01 Plane(Play p)
    {
        Transform wave = (Transform)UnityEngine.Object.Instantiate(Live<NpcCreate>()[0].planeList2[0]);
        wave.position = UIManager.UIManagerScript.control.position + new Vector3(12, -30, 0);
        p.Do("wait 0.2");
        return wave.GetComponentInChildren<NpcPlane01>();
    }

    static int Active(GameObject bullet)
    {
        return Engine.Objects.Count(g => g.name == bullet.name + "(Clone)" && g.activeInHierarchy);
    }

    [Fact]
    public void EnemyBulletsAndParticleRaysThatReachThePlayerHurtIt()
    {
        Play p = Enter(0);
        WaitFor(p, () => UIManager.HurtNumber > 0, 20);
        // The first level's guns fire Bullet02 (damage 2 at Easy); the bullet goes back to its pool.
        Assert.Equal(28, PCManager.blood);
        p.Do("wait 1");
        int blood = PCManager.blood;
        // A particle half way down the camera's line to the plane (riding along with the view).
        GameObject ray = new GameObject("Ray");
        ray.transform.parent = UIManager.UIManagerScript.control;
        ray.transform.position = Vector3.Lerp(UIManager.UIManagerScript.gameCameraTrans.position, PCManager.PCManagerScript.pcObj.position, 0.5f);
        ParticleEmitter e = ray.AddComponent<ParticleEmitter>();
        e.localVelocity = Vector3.zero; e.emitRate = 3; e.maxEnergy = 10;
        ray.AddComponent<ParticleCollider>().Demage = 4;
        p.Do("wait 0.4");
        Assert.Equal(blood - 4, PCManager.blood);
        Assert.Empty(e.particles);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void EnemyBulletsAreClearedAndTurnedToGold()
    {
        Play p = Enter(0);
        WaitFor(p, () => Active(Enemies.B2) > 0, 15);
        UIManager.skillNum[1] = 1;
        p.Do("click Skill02");
        Assert.Equal(0, Active(Enemies.B2));
        Assert.True(Active(Levels.Gold) > 0);
        WaitFor(p, () => Active(Enemies.B2) > 0, 10);
        PCManager.PCManagerScript.DestroyBullet();
        p.Do("wait 2.1");
        Assert.Equal(0, Active(Enemies.B2));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void ADeathPaysOnceAfterHitFlashes()
    {
        Play p = Enter(0);
        p.Do("wait 1");
        NpcTank tank = Spawn<NpcTank>(Enemies.Tank, 30);
        tank.ApplyDamage(5);
        Assert.Same(tank.mat[1], tank.myRender[0].material);
        p.Do("wait 0.2");
        Assert.Same(tank.mat[0], tank.myRender[0].material);
        int score = UIManager.scoreTemp, explosions = Engine.Objects.Count(g => g.name == "Explosion(Clone)");
        tank.ApplyDamage(1000);
        tank.ApplyDamage(1000);
        Assert.Equal(new[] { score + 10, 1, explosions + 1 }, new[] { UIManager.scoreTemp, UIManager.enemyNum[2], Engine.Objects.Count(g => g.name == "Explosion(Clone)") });
        Assert.Single(Live<RandomProps>());
        p.Do("wait 0.1");
        Assert.False(tank);

        NpcPlane01 plane = Plane(p);
        score = UIManager.scoreTemp;
        int planes = UIManager.enemyNum[0];
        plane.ApplyDamage(1000);
        plane.ApplyDamage(1000);
        Assert.Equal(new[] { score + 20, planes + 1, 0 }, new[] { UIManager.scoreTemp, UIManager.enemyNum[0], plane.gameObject.layer });
        Assert.Same(plane.mat[2], plane.myRender[0].material);

        // A boat dies when its last part does, once, and its wreck stays until it leaves.
        NpcBoat boat = Spawn<NpcBoat>(Enemies.Boats[1], -30);
        score = UIManager.scoreTemp;
        foreach (BoatCollision part in boat.boatCollision) for (int i = 0; i < 2; i++) part.SendMessage("ApplyDamage", 1000);
        p.Do("wait 0.2");
        Assert.Equal(new[] { score + 30, 1 }, new[] { UIManager.scoreTemp, UIManager.enemyNum[4] });
        Assert.True(boat);

        // A plane that falls (about 30% of kills) is removed with its spawner once its time is up.
        NpcPlane01 falling = null;
        for (int i = 0; i < 20 && falling == null; i++)
        {
            NpcPlane01 n = Plane(p);
            n.DestroyTime = 3;
            n.ApplyDamage(1000);
            p.Do("wait 0.1");
            if ((string)typeof(NpcPlane).GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(n) == "destroy") falling = n;
        }
        Transform spawner = falling.transform.parent;
        p.Do("wait 3");
        Assert.False(spawner);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void HealthScalesWithTheDifficultyAsEachClassDoes()
    {
        Play p = new Play();
        UIManager.FacilityValue = 2;
        p = Enter(0, p, "click Normal");
        Assert.Equal(2, UIManager.gameFacilityValue);
        p.Do("wait 1");
        Assert.Equal(120, Spawn<NpcTank>(Enemies.Tank, 30).maxBlood);
        Assert.Equal(160, Spawn<BoatCollision>(Enemies.Boats[1], -30).maxBlood);
        Assert.Equal(40, Plane(p).maxBlood);
        // Bullets scale their damage by half at Normal only.
        WaitFor(p, () => Active(Enemies.B2) > 0, 10);
        Assert.Equal(3, Live<Bullet02>().First(b => b.gameObject.activeInHierarchy).damage);
        Assert.Empty(Debug.Errors);
    }
}
