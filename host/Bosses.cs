// The bosses of levels 1 to 8 (the endless ninth has none), as the editor built them: the Boss script on
// the body, parts (BoxCollision, layer 0 until the boss exposes them) that report their death to it by
// MyDead, guns (Flower02, off until the boss arms them) firing a shared enemy bullet, animation clips,
// explosion points and the reward it drops. A boss lies on the ground (y 0), its offset ahead of the
// scrolling Control taken from the prefab's z; guns face the player (-z).
using System.Collections.Generic;
using UnityEngine;

public static class Bosses
{
    // Test knobs, read when a level scene is built (health when its boss is first made): a scale on every
    // boss's and part's health, and the seconds before the boss comes (0 keeps the level's own).
    public static float Health = 1;
    public static float Delay;

    static GameObject bullet, explosion, reward;
    static readonly GameObject[] made = new GameObject[8];

    /// <summary>Gives the level's spawner its boss and pools what the boss fires and drops.</summary>
    public static void Add(int level, NpcCreate npc, ObjectBuffer ob)
    {
        if (level > 7) return;
        if (!bullet) Shared();
        if (!made[level]) made[level] = Make[level]();
        npc.boss = made[level].transform;
        if (Delay > 0) npc.bossTime = Delay;
        List<Buffer> pools = new List<Buffer>(ob.buffer);
        pools.Add(new Buffer { prefab = bullet, bufferSize = 60 });
        pools.Add(new Buffer { prefab = reward, bufferSize = 2 });
        ob.buffer = pools.ToArray();
    }

    static void Shared()
    {
        bullet = Engine.Prefab("BossBullet");
        bullet.tag = "NPC_Bullet";
        Bullet01 b = bullet.AddComponent<Bullet01>();
        b.speed = 14; b.damage = 10; b.destroyTime = 5;
        bullet.AddComponent<BoxCollider>().isTrigger = true;
        explosion = Levels.Effect("BossExplosion", 1.5f);
        reward = Levels.Prop("BossReward", 1);   // an extra life
    }

    static readonly System.Func<GameObject>[] Make = { Boss01, Boss04, Boss05, Boss06, Boss07, Boss08, Boss09, Boss11 };

    // Level 1: the body rides a drifting parent whose clips (idle, idle0, idle1) time its phases; one gun, a fire jet.
    static GameObject Boss01()
    {
        GameObject root = Root("Boss01", 0, 30, "idle", 6, "idle0", 5, "idle1", 3);
        GameObject body = Hittable("Body", root.transform, 0, 0, 24, 16, 8);
        Boss01 s = Body<Boss01>(body, 3000, GunAt(body, "Gun", 3, 0, -8));
        s.parent = root.transform;
        s.fireParticle = Build.Obj("Fire", body.transform).AddComponent<ParticleEmitter>();
        s.fireParticle.emit = false;
        return root;
    }

    // Level 2: faces -z (local left is world +x), comes in from the left and sweeps x 0..-20; four gun parts.
    static GameObject Boss04()
    {
        GameObject root = Root("Boss04", -40, 30);
        GameObject[] obj = Parts(root, 600, null, -9, 0, -3, -2, 3, -2, 9, 0);
        Boss04 s = Body<Boss04>(root, 1, Guns(obj));
        s.obj = obj;
        root.transform.rotation = Quaternion.Euler(0, 180, 0);
        foreach (FlowerAttribute f in s.flower)
            foreach (Transform p in f.bulletPos) p.localRotation = p.localRotation * Quaternion.Euler(0, 180, 0);
        return root;
    }

    // Level 3: four gun parts (a chin turret, two wings, a tail) around a turning axis, then the body itself (main gun 4).
    static GameObject Boss05()
    {
        GameObject root = Root("Boss05", 0, 60);
        root.AddComponent<BoxCollider>().size = new Vector3(20, 6, 14);
        GameObject[] obj = Parts(root, 500, null, 0, -8, -9, 0, 9, 0, -6, 7);
        Boss05 s = Body<Boss05>(root, 2500, Guns(obj, GunAt(root, "MainGun", 3, 0, -7)));
        s.obj = obj;
        s.rotationAxis = new Transform[] { Build.Obj("Axis", root.transform).transform };
        return root;
    }

    // Level 4: the body on a drifting parent; intro clip Boss06_01 then Boss06; two guns switched by its health.
    static GameObject Boss06()
    {
        GameObject root = Root("Boss06", 0, 25, "Boss06_01", 3, "Boss06", 4);
        GameObject body = Hittable("Body", root.transform, 0, 0, 22, 14, 8);
        Boss06 s = Body<Boss06>(body, 4000, GunAt(body, "GunL", 2, -6, -7), GunAt(body, "GunR", 2, 6, -7));
        s.parent = root.transform;
        s.anim = root.GetComponent<Animation>();
        s.emitter = new ParticleEmitter[] { Build.Obj("JetL", body.transform).AddComponent<ParticleEmitter>(), Build.Obj("JetR", body.transform).AddComponent<ParticleEmitter>() };
        return root;
    }

    // Level 5: a long ship shown stage by stage as it backs down the screen: parts 0-6 (rear), 7-14, 15-19 (bow).
    // Each part carries gun i; MyDead reads names as gun numbers except the five named turrets.
    static GameObject Boss07()
    {
        GameObject root = Root("Boss07", 0, 50);
        string[] names = new string[20];
        for (int i = 0; i < 20; i++) names[i] = i.ToString();
        names[0] = "BOSS07_16"; names[1] = "BOSS07_15"; names[17] = "BOSS07_04"; names[18] = "BOSS07_03"; names[19] = "BOSS07_02";
        GameObject[] obj = Parts(root, 300, names,
            -8, -8, 8, -8, -12, -2, 12, -2, -4, 0, 4, 0, 0, -12,
            -10, 16, 10, 16, -6, 20, 6, 20, -12, 24, 12, 24, -4, 28, 4, 28,
            -8, 36, 8, 36, 0, 40, -6, 44, 6, 44);
        Boss07 s = Body<Boss07>(root, 1, Guns(obj));
        s.obj = obj;
        s.axi = obj[17].transform;
        s.anima = new Animation[] { Spin(obj[0]), Spin(obj[1]), Spin(obj[18]), Spin(obj[19]) };
        s.ep = s.explosionPos;
        return root;
    }

    // Level 6: rises from below; two spinning turrets, then a core and two rotating guns further up.
    static GameObject Boss08()
    {
        GameObject root = Root("Boss08", 0, 20);
        root.transform.position = new Vector3(0, -20, 20);
        GameObject[] obj = Parts(root, 400, new[] { "BOSS08_05", "BOSS08_04", "BOSS08_01", "BOSS08_03", "BOSS08_02" },
            -8, -6, 8, -6, 0, 24, -10, 20, 10, 20);
        Boss08 s = Body<Boss08>(root, 1, Guns(obj));
        s.obj = obj;
        s.axi = new Transform[] { obj[0].transform, obj[1].transform };
        s.anima = new Animation[] { Spin(obj[3]), Spin(obj[4]) };
        s.ep = Points(root.transform, 7, 10);
        return root;
    }

    // Level 7: a ship that rushes past and is fought from the stern up: turrets 0,1 / 2,4 / 5,6 / 8,9; 3 and 7 are bare guns.
    static GameObject Boss09()
    {
        GameObject root = Root("Boss09", 0, 0);
        GameObject[] obj = Parts(root, 400, null,
            -8, -90, 8, -90, -8, -75, 0, -70, 8, -75, -8, -55, 8, -55, 0, -50, -8, -35, 8, -35);
        Boss09 s = Body<Boss09>(root, 1, Guns(obj));
        s.obj = obj;
        s.axi = new Transform[10];
        for (int i = 0; i < 10; i++) s.axi[i] = obj[i].transform;
        return root;
    }

    // Level 8: stops the scroll; its turret BOSS11_06 (the hull's life) opens for 3 s per idle clip; guns 1-4 by its health.
    static GameObject Boss11()
    {
        GameObject root = Root("Boss11", 0, 35, "idle", 2, "idle0", 1.5f);
        GameObject[] obj = Parts(root, 2000, new[] { "BOSS11_06" }, 0, -4);
        FlowerAttribute[] guns = new FlowerAttribute[5];
        guns[0] = obj[0].GetComponent<FlowerAttribute>();
        for (int i = 1; i < 5; i++) guns[i] = GunAt(root, "Gun" + i, 2, i * 6 - 15, -6);
        Boss11 s = Body<Boss11>(root, 1, guns);
        s.obj = obj;
        s.axi = new Transform[] { obj[0].transform };
        s.boss = obj[0].GetComponent<BoxCollision>();
        s.lightObj = Build.Obj("Light", root.transform);
        return root;
    }

    // The prefab root at (x, 0, z) with an Animation holding the clips given as name, length pairs.
    static GameObject Root(string name, float x, float z, params object[] clips)
    {
        GameObject root = Engine.Prefab(name);
        Animation a = root.AddComponent<Animation>();
        for (int i = 0; i < clips.Length; i += 2) a.AddClip((string)clips[i], System.Convert.ToSingle(clips[i + 1]));
        root.transform.position = new Vector3(x, 0, z);
        return root;
    }

    // An object with a box collider, on the given layer (8: hittable).
    static GameObject Hittable(string name, Transform parent, float x, float z, float w, float d, int layer)
    {
        GameObject go = Build.Obj(name, parent);
        go.transform.localPosition = new Vector3(x, 0, z);
        go.AddComponent<BoxCollider>().size = new Vector3(w, 6, d);
        go.layer = layer;
        return go;
    }

    // The boss script on its body: health, guns, flashing materials, explosions and reward.
    static T Body<T>(GameObject go, int blood, params FlowerAttribute[] guns) where T : Boss
    {
        T s = go.AddComponent<T>();
        s.maxBlood = Blood(blood);
        s.flower = guns;
        s.myRender = new MeshRenderer[] { go.AddComponent<MeshRenderer>() };
        s.mat = Enemies.Mats();
        s.explosion = explosion;
        s.explosionPos = Points(go.transform, 5, 8);
        s.reward = reward;
        return s;
    }

    // Parts at (x, z) pairs, named as given (or "Part" + index), each a damageable turret with its own gun.
    static GameObject[] Parts(GameObject boss, int blood, string[] names, params float[] xz)
    {
        GameObject[] parts = new GameObject[xz.Length / 2];
        for (int i = 0; i < parts.Length; i++)
        {
            GameObject go = Hittable(names == null ? "Part" + i : names[i], boss.transform, xz[2 * i], xz[2 * i + 1], 4, 4, 0);
            go.transform.localPosition += new Vector3(0, 2, 0);
            BoxCollision c = go.AddComponent<BoxCollision>();
            c.messageObj = boss.transform;
            c.maxBlood = Blood(blood);
            c.myRender = new MeshRenderer[] { go.AddComponent<MeshRenderer>() };
            c.mat = Enemies.Mats();
            c.explosion = explosion;
            c.flower = Gun(go, 2);
            parts[i] = go;
        }
        return parts;
    }

    static FlowerAttribute GunAt(GameObject body, string name, int muzzles, float x, float z)
    {
        GameObject go = Build.Obj(name, body.transform);
        go.transform.localPosition = new Vector3(x, 2, z);
        return Gun(go, muzzles);
    }

    // A gun (off until the boss arms it) with muzzles side by side, fanned 15 degrees apart toward -z.
    static FlowerAttribute Gun(GameObject go, int muzzles)
    {
        Flower02 f = go.AddComponent<Flower02>();
        f.bullet = bullet;
        f.shootTime = 0.5f; f.intervalTime = 1.5f; f.num = 2; f.numTime = 0.2f;
        f.bulletPos = new Transform[muzzles];
        for (int i = 0; i < muzzles; i++)
        {
            float k = i - (muzzles - 1) / 2f;
            f.bulletPos[i] = Build.Obj("Muzzle" + i, go.transform).transform;
            f.bulletPos[i].localPosition = new Vector3(k, 0, -2);
            f.bulletPos[i].localRotation = Quaternion.Euler(0, 180 + k * 15, 0);
        }
        f.enabled = false;
        return f;
    }

    static FlowerAttribute[] Guns(GameObject[] parts, params FlowerAttribute[] more)
    {
        List<FlowerAttribute> l = new List<FlowerAttribute>();
        foreach (GameObject p in parts) l.Add(p.GetComponent<FlowerAttribute>());
        l.AddRange(more);
        return l.ToArray();
    }

    // A turret's spin clips.
    static Animation Spin(GameObject part)
    {
        Animation a = part.AddComponent<Animation>();
        a.AddClip("Rotate01", 4);
        a.AddClip("Rotate02", 4);
        return a;
    }

    // n points spread over the body for its explosions.
    static Transform[] Points(Transform body, int n, float spread)
    {
        Transform[] p = new Transform[n];
        for (int i = 0; i < n; i++)
        {
            p[i] = Build.Obj("Boom" + i, body).transform;
            p[i].localPosition = new Vector3((i % 3 - 1) * spread, 3, (i / 3 - 1) * spread);
        }
        return p;
    }

    static int Blood(int blood) { return System.Math.Max(1, (int)(blood * Health)); }
}
