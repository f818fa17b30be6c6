// The player's planes (PCManager's editor data) and the nine level scenes, as the editor held them.
// Level scenes: ground on the x/z plane at y 0, Control (with the camera) 100 above it scrolling
// along +z; the player's plane flies 30 below the camera.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
    // Prefabs shared by the planes and the pools of every level scene.
    public static GameObject Bullet01, Bullet02, Bullet03, Bullet04, Bullet05, LockTarget, FireUp, Gold;
    // The other pickups Props handles: blood (0), a life (1), fire full (3), wingmen (4), a shield charge (7).
    public static GameObject Blood, Life, FireFull, Wingman, Shield;

    // Per level: seconds before the boss (no waves or boss yet) and the score for two and three stars.
    static readonly float[] BossTime = { 150, 160, 170, 180, 180, 190, 200, 210, 220 };
    static readonly int[] TwoStar = { 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500 };

    public static void Planes(PCManager pcm)
    {
        GameObject hit = Effect("BulletHit", 0.5f);
        LockTarget = Engine.Prefab("LockTarget");
        LockTarget.AddComponent<KV_LockTarget>();
        Bullet01 = Engine.Prefab("PCBullet01");
        PCBullet01 b1 = Bullet01.AddComponent<PCBullet01>();
        b1.speed = 80; b1.damage = 10; b1.BulletHitParticle = hit;
        Bullet03 = Engine.Prefab("PCBullet03");
        PCBullet03 b3 = Bullet03.AddComponent<PCBullet03>();
        b3.speed = 50; b3.damage = 8; b3.bullet = Bullet01;
        Bullet02 = Engine.Prefab("PCBullet02");
        PCBullet02 b2 = Bullet02.AddComponent<PCBullet02>();
        b2.damage = 20; b2.smorkObj = Hidden("Smoke", Bullet02); b2.LockTargetPrefab = LockTarget; b2.BulletHitParticle = hit;
        Bullet04 = Engine.Prefab("PCBullet04");
        PCBullet04 b4 = Bullet04.AddComponent<PCBullet04>();
        b4.damage = 25; b4.smorkObj = Hidden("Smoke", Bullet04); b4.BulletHitParticle = hit;
        Bullet05 = Engine.Prefab("PCBullet05");
        PCBullet05 b5 = Bullet05.AddComponent<PCBullet05>();
        b5.damage = 15; b5.smorkObj = Hidden("Smoke", Bullet05); b5.LockTargetPrefab = LockTarget; b5.BulletHitParticle = hit;
        FireUp = Prop("PropFireUp", 2);
        Gold = Prop("PropGold", 6);
        Blood = Prop("PropBlood", 0);
        Life = Prop("PropLife", 1);
        FireFull = Prop("PropFireFull", 3);
        Wingman = Prop("PropWingman", 4);
        Shield = Prop("PropShield", 7);

        pcm.pc = new PC[4];
        for (int i = 0; i < 4; i++)
        {
            PC p = new PC();
            p.PCPrefab = Plane("PC0" + (i + 1), true).transform;
            p.Wingman = new Transform[] { Plane("Wingman0" + (i + 1) + "L", false).transform, Plane("Wingman0" + (i + 1) + "R", false).transform };
            p.winmanMat = new Material();
            p.PCSkillPrefab = Engine.Prefab("PCSkill0" + (i + 1));
            p.PCSkillPrefab.transform.position = new Vector3(0, -30, -25);
            p.PCSkillPrefab.AddComponent<Skill01>();
            p.PCSkillPrefab.AddComponent<Skill02>();
            // Five upgrades, each raising all three: better planes start higher (the bars add the plane index).
            p.fireAtt = 2 * i; p.fireAttFull = 2 * i + 5;
            p.dodgeAtt = i + 1; p.dodgeAttFull = i + 6;
            p.armorAtt = i; p.armorAttFull = i + 5;
            // attUpCoins[fireAttFull - fireAtt - 1]: the first two upgrades (4, 3) cost gold, the last three diamonds.
            p.attUpCoins = new int[] { 50 + 20 * i, 30 + 15 * i, 20 + 10 * i, 6000 + 3000 * i, 3000 + 1500 * i };
            pcm.pc[i] = p;
        }
        pcm.star = new Star[9];
        for (int l = 0; l < 9; l++)
            pcm.star[l] = new Star { TwoStar = TwoStar[l], ThreeStar = TwoStar[l] * 2 };
        // Losing the plane drops one fire-up for each fire level it had.
        pcm.FailDrops = new GameObject[] { FireUp, FireUp, FireUp, FireUp, FireUp };
        pcm.GlassBroken = new GameObject[] { Effect("GlassBroken01", 1), Effect("GlassBroken02", 1) };
        GameObject shield = Engine.Prefab("Shield");
        shield.AddComponent<PlaneShield>();
        shield.AddComponent<KV_ShieldWave>().ShieldWaveObj = Hidden("Wave", shield);
        pcm.shieldPrefab = shield.transform;
        pcm.exp = Effect("PCExplosion", 1.5f);
        pcm.miss = Effect("Miss", 0.8f);
        pcm.GlassBrokeClip = Clip("GlassBroke");
        pcm.BaoZouClip = Clip("BaoZou");
        pcm.RebirthClip = Clip("Rebirth");
        Enemies.Prefabs();
    }

    public static void Register()
    {
        Engine.RegisterScene("Null", () => { });
        for (int i = 0; i < 9; i++)
        {
            int level = i;
            Engine.RegisterScene("GameScene0" + (i + 1), () => Level(level));
        }
    }

    static void Level(int level)
    {
        GameObject control = Tagged("Control", null);
        control.AddComponent<Control>().moveSpeed = 6;
        GameObject cam = Tagged("MainCamera", control.transform);
        cam.name = "Main Camera";
        cam.transform.localRotation = Quaternion.Euler(90, 0, 0);
        // 15 above Control: the player's plane (30 below it) flies UIManager.h (45) below the camera.
        cam.transform.localPosition = new Vector3(0, 15, 0);
        cam.AddComponent<Camera>().fieldOfView = 60;
        // Things ahead enter through the first box, things left behind are removed by the second.
        Trigger("TriggerEnter", control.transform, 75);
        Trigger("TriggerExit", control.transform, -75);

        NpcCreate npc = Tagged("NpcCreat", control.transform).AddComponent<NpcCreate>();
        npc.bossTime = BossTime[level];
        npc.planeList = npc.planeList1 = npc.planeList2 = new Transform[0];
        npc.time = npc.time1 = npc.time2 = new float[0];
        // Placed once its children hang under it (parenting keeps world positions, as in Unity).
        control.transform.position = new Vector3(0, 100, 0);
        Tagged("PlaneTag", null);
        Tagged("TankTag", null);

        ObjectBuffer ob = Build.Obj("ObjectBuffer").AddComponent<ObjectBuffer>();
        ob.buffer = new Buffer[] {
            Pool(Bullet01, 100), Pool(Bullet02, 20), Pool(Bullet03, 30), Pool(Bullet04, 20), Pool(Bullet05, 20),
            Pool(LockTarget, 10), Pool(FireUp, 5), Pool(Gold, 30),
            Pool(Blood, 3), Pool(Life, 3), Pool(FireFull, 3), Pool(Wingman, 3), Pool(Shield, 3) };
        Bosses.Add(level, npc, ob);
        KV_Audio audio = Build.Obj("KV_Audio").AddComponent<KV_Audio>();
        audio.AudioClipManager = new AudioClip[2];
        Build.Fill(audio);
        Enemies.Level(level, npc, ob);
    }

    // A plane: PlaneCtrl with three fire types of five levels of guns (all off until PCManager turns a
    // level on). The player's plane also has its PCTag collider, the roll tween and the "Effect" child.
    static GameObject Plane(string name, bool player)
    {
        GameObject root = Engine.Prefab(name);
        PlaneCtrl ctrl = root.AddComponent<PlaneCtrl>();
        ctrl.rotate = Build.Obj("Rotate", root.transform).transform;
        ctrl.myRender = new MeshRenderer[] { Build.Obj("Body", ctrl.rotate).AddComponent<MeshRenderer>() };
        ctrl.mat = new Material[] { new Material(), new Material() };
        ctrl.fireType = new FireType[3];
        for (int t = 0; t < 3; t++)
        {
            GameObject[][] sets = new GameObject[5][];
            for (int n = 0; n < 5; n++) sets[n] = Guns(root.transform, t, n);
            ctrl.fireType[t] = new FireType { fire01 = sets[0], fire02 = sets[1], fire03 = sets[2], fire04 = sets[3], fire05 = sets[4] };
        }
        if (player)
        {
            root.tag = "PCTag";
            root.layer = LayerMask.NameToLayer("player");
            BoxCollider box = root.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(3, 2, 3);
            TweenRotation roll = root.AddComponent<TweenRotation>();
            roll.duration = 0.4f;
            roll.to = new Vector3(0, 0, 360);
            roll.enabled = false;
            Hidden("Effect", root);
        }
        return root;
    }

    // Fire type t ("M", "L", "A" on the HUD) at level n (0..4).
    static GameObject[] Guns(Transform plane, int t, int n)
    {
        List<GameObject> guns = new List<GameObject>();
        if (t == 0)
        {
            // Straight shots, one more muzzle a level; missiles from level 3, a side spread at level 5.
            Gun<PCFlower01>(guns, plane, Bullet01, n + 2, 0.8f, 0, 0.15f);
            if (n >= 2) Missiles(guns, plane, Bullet04, 3, 1.2f);
            if (n >= 4) Gun<PCFlower01>(guns, plane, Bullet01, 2, 2.5f, 30, 0.2f);
        }
        else if (t == 1)
        {
            // A fan of splitting shots fired muzzle by muzzle; homing missiles from level 4.
            Gun<PCFlower08>(guns, plane, Bullet03, n + 1, 0.6f, 8, 0.08f).bulletPos1 = new Transform[0];
            if (n >= 3) Missiles(guns, plane, Bullet02, 1, 1.5f);
        }
        else
        {
            // Rounds of shots and, from level 2, fast locking shots.
            Gun<PCFlower09>(guns, plane, Bullet01, n + 2, 0.7f, 0, 0.12f);
            if (n >= 1) Missiles(guns, plane, Bullet05, 4, 0.6f);
        }
        return guns.ToArray();
    }

    // A gun (off) with count muzzles in a row spacing apart, turned fan degrees from each other.
    static T Gun<T>(List<GameObject> guns, Transform plane, GameObject bullet, int count, float spacing, float fan, float interval) where T : FlowerAttribute
    {
        GameObject go = Build.Obj(typeof(T).Name, plane);
        T gun = go.AddComponent<T>();
        gun.bullet = bullet;
        gun.intervalTime = interval;
        gun.bulletPos = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            float k = i - (count - 1) / 2f;
            Transform pos = Build.Obj("BulletPos" + i, go.transform).transform;
            pos.localPosition = new Vector3(k * spacing, 0, 1.5f);
            pos.localRotation = Quaternion.Euler(0, k * fan, 0);
            gun.bulletPos[i] = pos;
        }
        go.SetActive(false);
        guns.Add(go);
        return gun;
    }

    // Two launchers under the wings; the missile waits on its launcher (PCFlower03 type: 1 PCBullet02, 3 PCBullet04, 4 PCBullet05).
    static void Missiles(List<GameObject> guns, Transform plane, GameObject bullet, int type, float interval)
    {
        PCFlower03 gun = Gun<PCFlower03>(guns, plane, bullet, 2, 4, 0, interval);
        gun.type = type;
        gun.EachTime = 0.1f;
        gun.Delay = 0.3f;
        foreach (Transform p in gun.bulletPos) p.localPosition -= new Vector3(0, 0, 1.5f);
    }

    // A pickup: Props on the pooled root, its pickup trigger on the child that drifts (RandomPropsTrans).
    public static GameObject Prop(string name, int type)
    {
        GameObject root = Engine.Prefab(name);
        Props props = root.AddComponent<Props>();
        props.type = type;
        props.props = new Transform[5];
        props.textEffect = new Transform[] { Effect(name + "Text", 1).transform, Effect(name + "TextMax", 1).transform };
        props.fireRender = new MeshRenderer[0];
        Build.Fill(props);
        GameObject body = Build.Obj("Body", root.transform);
        BoxCollider box = body.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(2, 40, 2);   // tall: enemies drop it UIManager.h (45) below the camera, the plane flies 30 below
        RandomPropsTrans move = body.AddComponent<RandomPropsTrans>();
        move.Trans = new Transform[16];
        for (int i = 0; i < 16; i++)
        {
            move.Trans[i] = Build.Obj("Pos" + i, root.transform).transform;
            move.Trans[i].localPosition = new Vector3(i % 4 * 4 - 6, 0, i / 4 * 4 - 6);
        }
        return root;
    }

    static Buffer Pool(GameObject prefab, int size)
    {
        return new Buffer { prefab = prefab, bufferSize = size };
    }

    // A one-off effect that removes itself.
    public static GameObject Effect(string name, float life)
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<KV_Destroy>().DestroyTime = life;
        return go;
    }

    public static AudioClip Clip(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Build.Obj(name, parent.transform);
        go.SetActive(false);
        return go;
    }

    static GameObject Tagged(string tag, Transform parent)
    {
        GameObject go = Build.Obj(tag, parent);
        go.tag = tag;
        return go;
    }

    static void Trigger(string tag, Transform control, float z)
    {
        GameObject go = Tagged(tag, control);
        go.transform.localPosition = new Vector3(0, -50, z);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(200, 120, 10);
    }
}
