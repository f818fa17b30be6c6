// The levels' enemies as the editor held them: enemy bullets (pooled in every level), the plane kinds,
// the wave spawners (CreatePlane + a path + a gun), the ground units and their markers (CreateTank,
// CreateBoat) and the scrolling ground (GeomorphicCycle). Planes fly 30 below Control, where the
// player flies and where guns project their shots (UIManager.h below the camera); ground units sit at y 0.
// Specs are "Type field=value ...": B1..B4 name the bullets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Enemies
{
    public static GameObject B1, B2, B3, B4, Explosion, Smoke, Reward;
    public static Transform Tank, Battery;
    public static Transform[] Boats;
    static Dictionary<string, GameObject> bullets;
    static Dictionary<char, Transform> waves;
    static Transform segment, scoreText;

    // Plane kinds: name, enemy id (0 plane, 1 large aircraft), blood, bullet, muzzles, seconds before it leaves, shakes the HUD, flies nose up, particle gun.
    static readonly object[][] PlaneKinds = {
        new object[] { "NpcPlane01", 0, 20, "B2", 1, 15, false, false, false },
        new object[] { "NpcPlane02", 0, 40, "B1", 2, 15, false, false, false },
        new object[] { "NpcPlane03", 1, 400, "B3", 4, 40, true, false, false },
        new object[] { "NpcPlane04", 0, 30, "B4", 2, 15, false, false, true },
        new object[] { "NpcPlane05", 0, 25, "B2", 1, 15, false, true, false },
        new object[] { "NpcPlane06", 1, 300, "B1", 1, 40, true, false, false },
    };

    // Wave spawners: letter, plane kind, x, height and z under the spawner, heading, look at the player, path, gun.
    static readonly object[][] Waves = {
        new object[] { 'a', 0, -6, -30, 35, 180, false, "Path01 moveSpeed=10 rotateSpeed=60", "Flower01 num=2 numTime=0.2 intervalTime=1.5" },
        new object[] { 'b', 0, 6, -30, 35, 180, false, "Path02 moveSpeed=10 YRotateSpeed=40 rotateTime=1.5 endTime=4", "Flower02 shootTime=0.5 intervalTime=2" },
        new object[] { 'c', 4, 8, -30, -35, 0, false, "Path08 PlaneSpeed=-10", "Flower10 shootTime=1 intervalTime=2" },
        new object[] { 'd', 0, -8, -30, 35, 180, false, "Path08 PlaneSpeed=8", "Flower08 intervalTime=0.6" },
        new object[] { 'e', 1, 10, -30, 35, 180, false, "Path03 moveSpeed=10 rotateTime=1.5", "Flower06 shootTime=0.5 num=3 numTime=0.3 intervalTime=2" },
        new object[] { 'f', 1, -10, -30, 35, 180, false, "Path04 moveSpeed=10 rotateTime=2 YAngle=190", "Flower06 invert=true num=3 numTime=0.3 intervalTime=2" },
        new object[] { 'g', 1, 0, -30, 35, 180, false, "Path05 moveSpeed=10 waitTime=2 rotateSpeed=30", "Flower05 bullet2=B4 shotTime=0.2 intervalTime=2" },
        new object[] { 'h', 2, 12, -20, 40, 180, false, "Path06 right=true", "Flower03 type=2 EachTime=0.3 Delay=1 intervalTime=4" },
        new object[] { 'i', 5, -12, -20, 40, 180, false, "Path06 right=false", "Flower07 shootTime=2 num=2 numTime=0.6 intervalTime=3" },
        new object[] { 'j', 3, 6, -30, 35, 180, true, "Path07", "Flower09 Delay=0.5 numTime=0.3 intervalTime=1.5" },
        new object[] { 'k', 0, 0, -30, 35, 180, false, "Path01 moveSpeed=12 rotateSpeed=0", "Flower04 intervalTime=2" },
    };

    // Per level: the scripted waves "delay:wave" (planeList2/time2), the random waves with their period and
    // count (planeList/time), and the ground markers "kind:z:x[:count:dz]" (t tank, b aiming battery,
    // s spinning battery, B C D boats of types 0, 3, 5; repeats alternate sides). The ninth level is endless (NpcCreate1).
    static readonly string[] Script = {
        "6:k 3:c 3:a 3:b 4:d 4:a 4:b 5:k 6:a",
        "6:e 4:f 4:g 4:e 4:f 4:g",
        "6:a 5:b 6:e 6:k",
        "6:a 4:h 20:b 5:i 20:k 5:h",
        "6:g 5:f 8:k",
        "6:b 6:e 6:f",
        "6:a 6:c 6:g",
        "6:j 4:j 6:c 5:h 5:j 8:i",
        "" };
    static readonly string[] Random1 = { "ab", "abd", "ab", "abk", "abd", "ab", "abd", "abcdj", "abdefkc" };
    static readonly float[] Every = { 6, 2, 6, 5, 5, 6, 5, 4, 4 };
    static readonly int[] Count = { 25, 80, 25, 30, 30, 30, 35, 45 };
    static readonly string Endless1 = "ghij";
    static readonly string[] Ground = {
        "",
        "",
        "t:110:0 b:130:25 t:160:10 t:220:-15 t:260:0 t:330:12 t:400:-8 b:300:20 b:480:-20",
        "b:200:0 t:350:-10",
        "b:120:-20 s:160:20 b:240:0 s:300:-20 b:380:15 s:450:-15",
        "t:100:-12:40:28 b:250:25:4:200 s:350:-25:3:250",
        "t:120:10 B:150:-15 C:260:15 D:380:0 B:500:10 C:620:-10 D:760:0",
        "t:150:0:10:60 b:200:-20 s:400:20 C:500:0",
        "t:150:0:40:50 b:220:18:20:110 B:400:-12:8:300" };

    // Guns of ground units: tank, aiming battery, spinning battery, the type 0 boat's two parts (on the
    // marker), the type 3 and type 5 boats' parts (on the boat).
    const string TankGun = "Flower10 shootTime=1 intervalTime=2.5", BatteryGun = "Flower02 num=3 numTime=0.2 intervalTime=2.5",
        SpinGun = "Flower06 num=4 numTime=0.2 intervalTime=2";
    static readonly string[] Boat0Guns = { "Flower05 bullet=B2 bullet2=B4 shotTime=0.2 intervalTime=2", "Flower10 bullet=B1 shootTime=1 intervalTime=3" };
    static readonly string[][] BoatGuns = {
        null,
        new[] { "Flower07 bullet=B2 shootTime=2 intervalTime=4", "", "Flower10 bullet=B1 shootTime=1 intervalTime=2" },
        new[] { "Flower02 bullet=B2 intervalTime=3", "Flower02 bullet=B2 intervalTime=3", "Flower06 bullet=B4 num=3 numTime=0.3 intervalTime=2", "Flower06 bullet=B4 invert=true num=3 numTime=0.3 intervalTime=2" } };

    /// <summary>Built once at boot with the player's prefabs (pickups come from Levels).</summary>
    public static void Prefabs()
    {
        B1 = Bullet<Bullet01>("EnemyBullet01", "speed=8 damage=3 destroyTime=6 time1=0.3 time2=1.5");
        B2 = Bullet<Bullet02>("EnemyBullet02", "speed=10 damage=2 destroyTime=5");
        B3 = Bullet<Bullet03>("EnemyBullet03", "speed=9 damage=4 destroyTime=8");
        B3.GetComponent<Bullet03>().emitter = B3.AddComponent<ParticleEmitter>();
        B4 = Bullet<Bullet04>("EnemyBullet04", "speed=16 damage=3 destroyTime=4 time1=0.2 time2=0.8");
        bullets = new Dictionary<string, GameObject> { { "B1", B1 }, { "B2", B2 }, { "B3", B3 }, { "B4", B4 } };
        Explosion = Levels.Effect("Explosion", 1);
        Smoke = Levels.Effect("Smoke", 2);
        // A kill drops a fire-up (10% until three were dropped this level, then 3%) or else gold.
        Reward = Engine.Prefab("Reward");
        RandomProps r = Reward.AddComponent<RandomProps>();
        r.propObj = new GameObject[] { Levels.FireUp, null, null, null, Levels.Gold };
        r.Level = new Level[9];
        for (int i = 0; i < 9; i++) r.Level[i] = new Level { Fire1Before = 10, Fire1After = 3, Fire1Number = 3 };

        Transform[] planes = new Transform[PlaneKinds.Length];
        for (int i = 0; i < planes.Length; i++) planes[i] = Plane(PlaneKinds[i]);
        waves = new Dictionary<char, Transform>();
        foreach (object[] w in Waves) waves[(char)w[0]] = Wave(w, planes[(int)w[1]]);

        Tank = Unit<NpcTank>("NpcTank", 2, 60, 1).transform;
        Battery = Unit<NpcBattery>("NpcBattery", 3, 100, 2).transform;
        Boats = new Transform[3];
        int[] types = { 0, 3, 5 };
        for (int i = 0; i < 3; i++) Boats[i] = Boat("NpcBoat0" + i, types[i], 2 + i, BoatGuns[i]);
        scoreText = Levels.Effect("ScoreText", 1).transform;
        segment = Engine.Prefab("Ground").transform;
        Segment(segment.gameObject);
    }

    /// <summary>Gives a level scene its waves, ground units, scrolling ground and enemy bullet pools.</summary>
    public static void Level(int level, NpcCreate npc, ObjectBuffer ob)
    {
        List<Buffer> pools = new List<Buffer>(ob.buffer);
        foreach (GameObject b in new[] { B1, B2, B3, B4 }) pools.Add(new Buffer { prefab = b, bufferSize = 40 });
        ob.buffer = pools.ToArray();

        string[] script = Script[level].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        npc.time2 = new float[script.Length];
        npc.planeList2 = new Transform[script.Length];
        for (int i = 0; i < script.Length; i++)
        {
            npc.time2[i] = F(script[i].Split(':')[0]);
            npc.planeList2[i] = waves[script[i].Split(':')[1][0]];
        }
        if (level == 8)
        {
            // Endless: NpcCreate1 sends a random wave every 4 s and a heavier one every 8 s, for ever.
            NpcCreate1 endless = npc.gameObject.AddComponent<NpcCreate1>();
            endless.planeList = Pick(Random1[level]);
            endless.planeList1 = Pick(Endless1);
        }
        else
        {
            npc.planeList = Pick(Random1[level]);
            npc.time = new float[Count[level]];
            for (int i = 0; i < npc.time.Length; i++) npc.time[i] = Every[level];
        }

        foreach (string m in Ground[level].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] p = m.Split(':');
            int n = p.Length > 3 ? int.Parse(p[3]) : 1;
            for (int i = 0; i < n; i++) Marker(p[0][0], F(p[1]) + i * (p.Length > 3 ? F(p[4]) : 0), F(p[2]) * (i % 2 == 0 ? 1 : -1));
        }

        // The ground: the first segment lies in the scene; each one reaching TriggerEnter adds the next.
        GeomorphicCycle ground = Build.Obj("GeomorphicCycle").AddComponent<GeomorphicCycle>();
        ground.cycle1 = ground.cycle2 = new Cycle[] { new Cycle { obj = segment, length = 100 } };
        Segment(Build.Obj("Ground", ground.transform));
    }

    static Transform[] Pick(string letters)
    {
        Transform[] t = new Transform[letters.Length];
        for (int i = 0; i < t.Length; i++) t[i] = waves[letters[i]];
        return t;
    }

    static GameObject Bullet<T>(string name, string spec) where T : BulletAttribute
    {
        GameObject go = Engine.Prefab(name);
        go.tag = "NPC_Bullet";
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(1, 2, 1);
        Set(go.AddComponent<T>(), spec);
        return go;
    }

    // An enemy plane: its collider (layer 8, NpcPlaneTag) takes the player's shots, muzzles at the nose.
    static Transform Plane(object[] k)
    {
        GameObject root = Engine.Prefab((string)k[0]);
        root.tag = "NpcPlaneTag";
        Hittable(root, new Vector3(4, 2, 4));
        NpcPlane01 p = root.AddComponent<NpcPlane01>();
        p.id = (int)k[1]; p.maxBlood = (int)k[2]; p.bullet = bullets[(string)k[3]];
        p.bulletPos = Muzzles(root.transform, (int)k[4], 1.5f, 0);
        p.DestroyTime = (int)k[5]; p.canUIShake = (bool)k[6]; p.IsBack = (bool)k[7];
        p.myRender = Body(root.transform);
        p.mat = Mats();
        p.shadow = Build.Obj("Shadow", root.transform).transform;
        p.axi = new Transform[] { Build.Obj("Propeller", root.transform).transform };
        p.explosion = Explosion; p.smoke = Smoke; p.reward = Reward;
        if ((bool)k[8])
        {
            // A stream of particles whose rays from the camera hurt the player.
            GameObject gun = Build.Obj("ParticleGun", root.transform);
            gun.transform.localPosition = new Vector3(0, 0, 2);
            ParticleEmitter e = gun.AddComponent<ParticleEmitter>();
            e.emitRate = 3; e.maxEnergy = 3; e.localVelocity = new Vector3(0, 0, 14);
            gun.AddComponent<ParticleCollider>().Demage = 4;
        }
        return root.transform;
    }

    // A wave spawner, placed under NpcCreat at its own position; path and gun wait disabled for CreatePlane.
    static Transform Wave(object[] w, Transform plane)
    {
        GameObject go = Engine.Prefab("Wave" + w[0]);
        go.transform.position = new Vector3((int)w[2], (int)w[3], (int)w[4]);
        go.transform.rotation = Quaternion.Euler(0, (int)w[5], 0);
        CreatePlane c = go.AddComponent<CreatePlane>();
        c.planePrefab = plane;
        c.IsLookAt = (bool)w[6];
        ((Behaviour)Add(go, (string)w[7])).enabled = false;
        Gun(go, (string)w[8]);
        return go.transform;
    }

    // A gun (disabled until its unit starts it); Flower04 turns a ring of muzzles, Flower08 has no second row.
    static FlowerAttribute Gun(GameObject go, string spec)
    {
        if (spec == "") return null;
        FlowerAttribute f = (FlowerAttribute)Add(go, spec);
        f.enabled = false;
        if (f is Flower04) ((Flower04)f).parent = Build.Obj("Ring", go.transform).transform;
        if (f is Flower04) Muzzles(((Flower04)f).parent, 5, 0, 30);
        if (f is Flower08) ((Flower08)f).bulletPos1 = new Transform[0];
        return f;
    }

    // A tank or battery: hull collider on layer 8, a turning turret (GunRotate) holding the muzzles.
    static T Unit<T>(string name, int id, int blood, int muzzles) where T : Npc
    {
        GameObject root = Engine.Prefab(name);
        Hittable(root, new Vector3(5, 3, 5));
        T n = root.AddComponent<T>();
        n.id = id; n.maxBlood = blood; n.bullet = B2;
        n.gunAxis = Build.Obj("Turret", root.transform).transform;
        n.gunAxis.gameObject.AddComponent<GunRotate>();
        n.bulletPos = Muzzles(n.gunAxis, muzzles, 1, 0);
        n.myRender = Body(root.transform);
        n.mat = Mats();
        n.explosion = Explosion; n.smoke = Smoke; n.reward = Reward;
        return n;
    }

    // A boat of parts (BoatCollision, layer 8) that die one by one; the hull's own collider meets TriggerExit.
    static Transform Boat(string name, int type, int parts, string[] guns)
    {
        GameObject root = Engine.Prefab(name);
        BoxCollider hull = root.AddComponent<BoxCollider>();
        hull.isTrigger = true;
        hull.size = new Vector3(8, 3, 20);
        NpcBoat b = root.AddComponent<NpcBoat>();
        b.id = 4; b.type = type; b.reward = Reward;
        b.attackObj = new GameObject[parts];
        b.boatCollision = new BoatCollision[parts];
        for (int i = 0; i < parts; i++)
        {
            GameObject p = Build.Obj("Part" + i, root.transform);
            p.transform.localPosition = new Vector3(0, 1, 6 - i * 4);
            Hittable(p, new Vector3(4, 3, 3));
            BoatCollision bc = p.AddComponent<BoatCollision>();
            bc.maxBlood = 80; bc.explosion = Explosion; bc.smoking = Smoke;
            bc.myRender = Body(p.transform);
            bc.mat = Mats();
            bc.bulletPos = Muzzles(p.transform, 2, 1.5f, 0);
            b.attackObj[i] = p;
            b.boatCollision[i] = bc;
            FlowerAttribute f = guns == null ? null : Gun(p, guns[i]);
            if (f != null) { f.bulletPos = bc.bulletPos; f.enabled = true; }
        }
        if (type != 0) b.axi = new Transform[] { b.attackObj[type == 3 ? 1 : 2].transform, b.attackObj[type == 3 ? 2 : 3].transform };
        if (type == 5)
        {
            b.anima = new Animation[2];
            for (int i = 0; i < 2; i++)
            {
                b.anima[i] = b.attackObj[i].AddComponent<Animation>();
                b.anima[i].AddClip("Rotate0" + (i + 1), 2);
            }
        }
        return root.transform;
    }

    // A ground marker (waiting disabled until TriggerEnter reaches it) facing down the screen.
    static void Marker(char kind, float z, float x)
    {
        GameObject m = Build.Obj("Create" + kind);
        m.transform.position = new Vector3(x, 0, z);
        m.transform.rotation = Quaternion.Euler(0, 180, 0);
        m.AddComponent<BoxCollider>().isTrigger = true;
        Behaviour c;
        if (kind == 't' || kind == 'b' || kind == 's')
        {
            CreateTank t = m.AddComponent<CreateTank>();
            t.createType = kind == 't' ? 1 : 2;
            t.prefab = kind == 't' ? Tank : Battery;
            t.moveSpeed = 4; t.screenPos = 0.9f;
            t.isLookPC = kind != 's';
            t.flower = Gun(Build.Obj("Gun", m.transform), kind == 't' ? TankGun : kind == 'b' ? BatteryGun : SpinGun);
            t.movePos = Points(m.transform, x);
            c = t;
        }
        else
        {
            CreateBoat b = m.AddComponent<CreateBoat>();
            b.prefab = Boats["BCD".IndexOf(kind)];
            b.moveSpeed = 3; b.screenPos = 0.9f;
            b.flower = kind == 'B' ? new[] { Gun(Build.Obj("Gun0", m.transform), Boat0Guns[0]), Gun(Build.Obj("Gun1", m.transform), Boat0Guns[1]) } : new FlowerAttribute[0];
            b.movePos = Points(m.transform, x);
            c = b;
        }
        c.enabled = false;
    }

    // Waypoints down the screen, swinging to the other side.
    static Transform[] Points(Transform m, float x)
    {
        Transform[] t = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            t[i] = Build.Obj("MovePos" + i, m).transform;
            t[i].position = m.position + new Vector3((i == 1 ? -2 : 1) * (x == 0 ? 10 : x) * 0.5f, 0, -30 * (i + 1));
        }
        return t;
    }

    // A ground segment 100 long from its origin: the box at its far end meets TriggerEnter (adds the
    // next) and TriggerExit (removes it); the terrain takes falling wrecks; score markers on it.
    static void Segment(GameObject go)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0, 0, 95);
        box.size = new Vector3(120, 2, 10);
        go.AddComponent<Collision>();
        GameObject hill = Build.Obj("Terrain", go.transform);
        BoxCollider ground = hill.AddComponent<BoxCollider>();
        ground.isTrigger = true;
        ground.center = new Vector3(0, 0, 50);
        ground.size = new Vector3(120, 6, 100);
        TerrainCollision tc = hill.AddComponent<TerrainCollision>();
        tc.destroyParticle = tc.destroyParticle1 = Explosion;
        for (int i = 0; i < 2; i++)
        {
            GameObject s = Build.Obj("ScoreRay", go.transform);
            s.transform.localPosition = new Vector3(i * 14, 1, 20 + i * 50);
            ScoreRay sr = s.AddComponent<ScoreRay>();
            sr.textEffect = scoreText;
            sr.Effect = Explosion;
            sr.Audio = new AudioClip();
        }
    }

    static void Hittable(GameObject go, Vector3 size)
    {
        go.layer = LayerMask.NameToLayer("Enemy");
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
    }

    static MeshRenderer[] Body(Transform parent)
    {
        return new MeshRenderer[] { Build.Obj("Body", parent).AddComponent<MeshRenderer>() };
    }

    // Normal, hit flash, wreck (its _Amount dissolves the dying Boss06/Boss11).
    public static Material[] Mats()
    {
        return new Material[] { new Material { name = "Normal" }, new Material { name = "Flash" }, new Material { name = "Wreck" } };
    }

    // count muzzles in a row spacing apart at the nose, turned fan degrees from each other.
    static Transform[] Muzzles(Transform parent, int count, float spacing, float fan)
    {
        Transform[] t = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            float k = i - (count - 1) / 2f;
            t[i] = Build.Obj("BulletPos" + i, parent).transform;
            t[i].localPosition = new Vector3(k * spacing, 0, 2);
            t[i].localRotation = Quaternion.Euler(0, k * fan, 0);
        }
        return t;
    }

    // Adds the component named by the spec's first word and sets its fields.
    static Component Add(GameObject go, string spec)
    {
        string[] w = spec.Split(new[] { ' ' }, 2);
        Component c = go.AddComponent(typeof(PlanePath).Assembly.GetType(w[0]));
        if (w.Length > 1) Set(c, w[1]);
        return c;
    }

    static void Set(Component c, string spec)
    {
        foreach (string kv in spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] p = kv.Split('=');
            FieldInfo f = c.GetType().GetField(p[0]);
            f.SetValue(c, f.FieldType == typeof(GameObject) ? bullets[p[1]] : Convert.ChangeType(p[1], f.FieldType, CultureInfo.InvariantCulture));
        }
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
