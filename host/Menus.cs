// The menu prefabs of UIManager.currentMenu (one per UIManager.UISTATE, in order) and the small prefabs
// the boot object links (message panel, unlock offer, supply box, win tip). Each screen helper builds
// the screen's script on a prefab root and the objects its fields use; Build.Fill links the rest.
using UnityEngine;

/// <summary>
/// Each screen method follows the same pattern: make a root with Engine.Prefab, add the screen
/// script, create the child objects its fields point at, then return the root's Transform.
/// WaitStart, MainMenu, SelectPlane, SelectLevels, Loading, GameRun, Pause, Setting and GameWin end
/// with Build.Fill on their script. Shop, Help, About and Achievement return without it.
/// </summary>
public static class Menus
{
    /// <summary>The 14 entries of UIManager.currentMenu, in UISTATE order.</summary>
    public static UIMenu[] All(PCManager pcm)
    {
        // Index here is the UISTATE value: 0 is WaitStart and 13 is Achievement. Inserting or
        // reordering a screen shifts every state after it, and the depth entry at the same index
        // must move with it.
        Transform[] screens =
        {
            WaitStart(), MainMenu(pcm), SelectPlane(), SelectLevels(), Loading(), GameRun(), Pause(),
            Setting(), GameWin(), GameFail(), Shop(), Help(), About(), Achievement(),
        };
        // Depths pair with screens by index. For example, depth[6] = -20 goes with Pause and
        // depth[10] = -30 with Shop. The array needs at least as many entries as screens, or the
        // loop below throws IndexOutOfRangeException; any extra entries are ignored.
        float[] depth = { 0, 0, 0, -5, -10, 0, -20, -25, -20, -20, -30, -5, -5, -5 };
        UIMenu[] menus = new UIMenu[screens.Length];
        for (int i = 0; i < screens.Length; i++)
        {
            // Each screen gets a fresh UIMenu. Only obj and depth are set here; every other field
            // keeps its default.
            menus[i] = new UIMenu();
            menus[i].obj = screens[i];
            menus[i].depth = depth[i];
        }
        return menus;
    }

    // ---- small helpers ----

    static T Add<T>(string name, Transform parent) where T : Component
    {
        // Creates a named child under parent and returns the component added to it, not the
        // GameObject. Callers that need the object use .gameObject, as SelectLevels does for its
        // stars.
        return Build.Add<T>(Build.Obj(name, parent));
    }

    static UILabel Label(string name, Transform parent)
    {
        return Add<UILabel>(name, parent);
    }

    static UISprite Sprite(string name, Transform parent)
    {
        return Add<UISprite>(name, parent);
    }

    static UILabel[] Labels(string prefix, int n, Transform parent)
    {
        // Children are named prefix plus index, so Labels("Mission", 4, r) makes
        // Mission0..Mission3. With n of 0, nothing is created and the array is empty.
        UILabel[] a = new UILabel[n];
        for (int i = 0; i < n; i++) a[i] = Label(prefix + i, parent);
        return a;
    }

    static UISprite[] Sprites(string prefix, int n, Transform parent)
    {
        // Same naming as Labels. Sprites("Star", 5, info) gives Star0..Star4 in array order.
        UISprite[] a = new UISprite[n];
        for (int i = 0; i < n; i++) a[i] = Sprite(prefix + i, parent);
        return a;
    }

    static GameObject Hidden(GameObject go)
    {
        // Returns the same object it deactivated, so creation can be wrapped inline, as in
        // Hidden(Build.Obj(...)).
        go.SetActive(false);
        return go;
    }

    /// <summary>A tween that tells the screen's AnimaFinish when it ends; it waits (disabled) until the screen plays it.</summary>
    static T Tween<T>(GameObject go, Component screen, float duration) where T : UITweener
    {
        // Uses NGUI's UITweener end message: when the tween finishes, AnimaFinish is sent by name
        // to the screen's own GameObject. A renamed method on the screen would silently get no
        // call.
        T t = Build.Add<T>(go);
        t.duration = duration;
        t.eventReceiver = screen.gameObject;
        t.callWhenFinished = "AnimaFinish";
        t.enabled = false;
        return t;
    }

    /// <summary>A screen's opening tween: its panel grows from nothing.</summary>
    static UITweener Opening(GameObject panel, Component screen)
    {
        // Scales from zero to one over 0.5 seconds. It waits disabled like every Tween until the
        // screen enables it.
        TweenScale t = Tween<TweenScale>(panel, screen, 0.5f);
        t.from = Vector3.zero;
        t.to = Vector3.one;
        return t;
    }

    /// <summary>A tween the screen plays itself, with no end call.</summary>
    static T Quiet<T>(GameObject go, float duration) where T : UITweener
    {
        // Unlike Tween, no eventReceiver or callWhenFinished is set, so nothing is told when it
        // ends. from and to stay at the tweener's defaults unless the caller sets them.
        T t = Build.Add<T>(go);
        t.duration = duration;
        t.enabled = false;
        return t;
    }

    static void Buttons(Transform parent, Component screen, params string[] names)
    {
        // The button objects are not returned. Where a screen field must hold a button, the code
        // calls Build.Button directly instead.
        foreach (string n in names) Build.Button(n, parent, screen);
    }

    // ---- the 14 screens ----

    // 0: no code opens it.
    static Transform WaitStart()
    {
        GameObject root = Engine.Prefab("WaitStart");
        WaitStart s = Build.Add<WaitStart>(root);
        GameObject panel = Build.Obj("Panel", root.transform);
        GameObject start = Build.Button("Start", panel.transform, s);
        // The Start button's own sprite, added on the button object itself, is the single entry of
        // startSprite.
        s.startSprite = new UISprite[] { Build.Add<UISprite>(start) };
        s.beauty = Build.Button("beauty", panel.transform, s);
        // The only opening tween here scales the Panel, not the root, so the Start and beauty
        // buttons grow in with it.
        s.uiAnimaut = new UITweener[] { Opening(panel, s) };
        Build.Fill(s);
        return root.transform;
    }

    // 1: buttons 1..8 and challenge; two opening tweens (ChangeAnima toggles all but the last).
    static Transform MainMenu(PCManager pcm)
    {
        GameObject root = Engine.Prefab("MainMenu");
        MainMenu s = Build.Add<MainMenu>(root);
        GameObject title = Build.Obj("Title", root.transform);
        Sprite("Logo", title.transform);
        GameObject panel = Build.Obj("Buttons", root.transform);
        // Button "1" is kept as StartGameObj. Buttons 2 to 6 are only made by Buttons and have no
        // field.
        s.StartGameObj = Build.Button("1", panel.transform, s);
        Buttons(panel.transform, s, "2", "3", "4", "5", "6");
        s.moreGameObj = Build.Button("7", panel.transform, s);
        s.beauty = Build.Button("challenge", panel.transform, s);
        // SetGroup starts inactive. The sound button "8" is created inside it, so it stays
        // invisible until something shows SetGroup.
        s.SetGroupObj = Hidden(Build.Obj("SetGroup", panel.transform));
        GameObject sound = Build.Button("8", s.SetGroupObj.transform, s);
        // musicSprite sits on the "8" button itself, while the slash is a separate child sprite
        // that can be shown or hidden on its own.
        s.musicSprite = Build.Add<UISprite>(sound);
        s.VoideSlashObj = Sprite("VoideSlash", sound.transform).gameObject;
        // The title slides from 400 above down to its rest position in 0.5 seconds and, like the
        // panel, calls AnimaFinish when done.
        TweenPosition t0 = Tween<TweenPosition>(title, s, 0.5f);
        t0.from = new Vector3(0, 400, 0);
        t0.to = Vector3.zero;
        s.anima = new UITweener[] { t0, Opening(panel, s) };
        s.GlassBroken = pcm.GlassBroken;   // the same broken-glass effects the player's plane uses
        Build.Fill(s);
        return root.transform;
    }

    // 2: plane selection (tagged SelectPlaneTag: SelectLevels hides and destroys it) and the upgrade panel.
    static Transform SelectPlane()
    {
        GameObject root = Engine.Prefab("SelectPlane");
        root.tag = "SelectPlaneTag";
        SelectPlane s = Build.Add<SelectPlane>(root);
        Transform r = root.transform;

        GameObject panel = Build.Obj("Panel", r);
        panel.transform.localScale = Vector3.zero;   // shown when the plane clip has played
        s.panel = panel.transform;
        Transform p = panel.transform;
        GameObject info = Build.Obj("PlaneInfo", p);
        // SelectPlanesObj holds a single entry: the info object whose sprites below describe the
        // chosen plane.
        s.SelectPlanesObj = new GameObject[] { info };
        // Sizes are fixed here: 4 plane names, 5 stars, 4 points, and 5 bars each for fire, dodge
        // and armor. The script's indexing must stay within them.
        s.planeName = Sprites("PlaneName", 4, info.transform);
        s.Stars = Sprites("Star", 5, info.transform);
        s.Point = Sprites("Point", 4, info.transform);
        s.fire = Sprites("Fire", 5, info.transform);
        s.dodge = Sprites("Dodge", 5, info.transform);
        s.armor = Sprites("Armor", 5, info.transform);

        // Both currency labels are children of their buttons, Coins and Diamond, so they move and
        // hide with them.
        s.coinsLabel = Label("CoinsLabel", Build.Button("Coins", p, s).transform);
        s.DiamondsLabel = Label("DiamondsLabel", Build.Button("Diamond", p, s).transform);
        s.payObj = Build.Button("Pay", p, s);
        s.arrowObj = new GameObject[] { Build.Button("HintArrowsL", p, s), Build.Button("HintArrowsR", p, s) };
        s.arrowTP = new TweenPosition[2];
        // Each arrow button gets a child "Arrow" sprite with a quiet 0.5 second position tween.
        // Its from and to are not set here.
        for (int i = 0; i < 2; i++) s.arrowTP[i] = Quiet<TweenPosition>(Sprite("Arrow", s.arrowObj[i].transform).gameObject, 0.5f);
        // buttonObj[0] is Return and buttonObj[1] is Confirm; the order matters to anything
        // indexing this array.
        s.buttonObj = new GameObject[] { Build.Button("Return", p, s), Build.Button("Confirm", p, s) };
        // The Buy button carries its own background sprite plus a child icon, price label, price
        // icon and the Yuan object, all of which move with it.
        GameObject buy = Build.Button("Buy", p, s);
        s.BuyBg = Build.Add<UISprite>(buy);
        s.BuySprite = Sprite("BuyIcon", buy.transform);
        s.planePrice = Label("PlanePrice", buy.transform);
        s.planePriceSprite = Sprite("PlanePriceIcon", buy.transform);
        s.yuanObj = Build.Obj("Yuan", buy.transform);
        s.lockObj = Build.Button("Lock", p, s);
        // The new-hand gift button and its panel both start inactive. The panel holds the BuyGift
        // and CloseGiftPlane buttons.
        s.NewHandGiftObj = Hidden(Build.Button("NewHandGift", p, s));
        s.NewHandGiftPlaneObj = Hidden(Build.Obj("NewHandGiftPlane", p));
        Buttons(s.NewHandGiftPlaneObj.transform, s, "BuyGift", "CloseGiftPlane");
        s.VIPBtnObj = Build.Button("VIP", p, s);
        s.VIPPanelObj = Hidden(Build.Obj("VIPPanel", p));
        Buttons(s.VIPPanelObj.transform, s, "Get", "exit");
        // The opinion panel starts inactive. The haoping and OpinionOK sprites are added on those
        // buttons themselves; exitOpinionPanel has no field.
        s.opinionPanelObj = Hidden(Build.Obj("OpinionPanel", p));
        s.haopingbtn = Build.Add<UISprite>(Build.Button("haoping", s.opinionPanelObj.transform, s));
        s.opinionBtn = Build.Add<UISprite>(Build.Button("OpinionOK", s.opinionPanelObj.transform, s));
        Build.Button("exitOpinionPanel", s.opinionPanelObj.transform, s);
        Build.Button("video", p, s);

        // The upgrade panel slides in over the selection (attPanelTP) with its black backing and blocker.
        GameObject att = Build.Obj("AttPanel", r);
        // A quiet 0.3 second slide from y = -800 up to y = 0, with no end call.
        TweenPosition attTP = Quiet<TweenPosition>(att, 0.3f);
        attTP.from = new Vector3(0, -800, 0);
        attTP.to = Vector3.zero;
        // The panel is placed at the tween's start, so it sits 800 below the screen until the
        // tween plays.
        att.transform.localPosition = attTP.from;
        s.attPanelTP = attTP;
        s.attBlackSprite = Build.Add<UISprite>(att);
        // The black backing and the blocking collider both start disabled, so the hidden panel
        // neither draws nor catches touches.
        s.attBlackSprite.enabled = false;
        s.attBlockCollider = Build.Add<BoxCollider>(att);
        s.attBlockCollider.enabled = false;
        Transform a = att.transform;
        Build.Button("Return1", a, s);
        s.AddAttPanelObj = Build.Obj("AddAttPanel", a);
        // PlaneShowObj is its own prefab and is not parented under this screen.
        s.PlaneShowObj = Engine.Prefab("PlaneShow");
        s.BuyObj = Build.Obj("BuyObj", a);
        GameObject up = Build.Button("UpCommon1", s.BuyObj.transform, s);
        // Only one upgrade button exists, so addAttButton has a single entry.
        s.addAttButton = new GameObject[] { up };
        s.upLabel01 = Label("UpPrice", up.transform);
        s.GoldsSprite = Sprite("UpCurrency", up.transform);
        s.PowerfulUpgradeObj = Build.Button("PowerfulUpgrade", a, s);
        s.PowerfulUpgradeSprite = Build.Add<UISprite>(s.PowerfulUpgradeObj);
        s.LevelMaxObj = Build.Obj("LevelMax", a);
        s.UpPromptDotObj = Build.Obj("UpPromptDot", a);
        s.UpPromptDotLable = Label("UpPromptDotLabel", s.UpPromptDotObj.transform);
        // Five stars show the level before an upgrade and five show it after.
        s.UpStars = Sprites("UpStar", 5, a);
        s.UpStarsAfter = Sprites("UpStarAfter", 5, a);
        s.LevelAfter = Sprite("LevelAfter", a);
        s.LevelLater = Sprite("LevelLater", a);
        s.Leveljiantou = Sprite("LevelArrow", a);
        Build.Fill(s);
        return r;
    }

    // 3: level selection: the grid of levels "0".."8" (each with "lock" and its picture "i"), a drag area.
    static Transform SelectLevels()
    {
        GameObject root = Engine.Prefab("SelectLevels");
        SelectLevels s = Build.Add<SelectLevels>(root);
        Transform r = root.transform;
        s.ViewUICamera = Build.Obj("ViewCamera", r);
        Build.Add<UIViewport>(s.ViewUICamera);
        s.Grid = Build.Obj("Grid", r);
        s.LevelObjs = new GameObject[9];
        s.Points = new UISprite[9];
        s.levelTex = new Texture[9];
        for (int i = 0; i < 9; i++)
        {
            // Level i and its picture child are both named i. LevelScreen finds the picture with
            // Find(i.ToString()) under LevelObjs[i]; "lock" has a different name, so it is not
            // matched.
            GameObject level = Build.Obj(i.ToString(), s.Grid.transform);
            // Levels sit 300 apart on x, so level index 8 lands at x = 2400. Each is scaled to
            // 0.8.
            level.transform.localPosition = new Vector3(i * 300, 0, 0);
            level.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            s.LevelObjs[i] = level;
            Build.Obj("lock", level.transform);
            GameObject picture = Build.Obj(i.ToString(), level.transform);
            // Every picture holds exactly three star sprites. LevelScreen prints one '*' per
            // active one, so a level with two active stars shows "open **".
            Build.Add<HideLevelStars>(picture).Stars = new GameObject[]
            {
                Sprite("Star0", picture.transform).gameObject,
                Sprite("Star1", picture.transform).gameObject,
                Sprite("Star2", picture.transform).gameObject,
            };
            // Points are direct children of the root, one per level, not of the grid.
            s.Points[i] = Sprite("Point" + i, r);
            // A 4x4 Texture2D named level0..level8, one per level, kept in levelTex.
            s.levelTex[i] = new Texture2D(4, 4);
            s.levelTex[i].name = "level" + i;
        }
        GameObject drag = Build.Obj("Drag", r);
        Build.Add<BoxCollider>(drag);
        // The drag area gets a collider to receive touches, and its DragChooseLevel script is
        // filled on its own.
        Build.Fill(Build.Add<DragChooseLevel>(drag));
        s.LevelNameLabel = Label("LevelName", r);
        s.LevelMissionLable = Labels("Mission", 4, r);
        s.MissionDotsSprite = new UISprite[4];
        // Each mission dot is a child of its mission label. LevelScreen reads dot 0..3 in that
        // order as yes, no, or "-" when inactive.
        for (int i = 0; i < 4; i++) s.MissionDotsSprite[i] = Sprite("MissionDot" + i, s.LevelMissionLable[i].transform);
        s.GameFacilityObj = Build.Obj("Facility", r);
        s.facility = new UISprite[3];
        string[] facility = { "Easy", "Normal", "Hard" };
        // facility[0..2] are Easy, Normal and Hard, with each sprite on its button. LevelScreen
        // labels them by the same index, so the order must match its names array.
        for (int i = 0; i < 3; i++) s.facility[i] = Build.Add<UISprite>(Build.Button(facility[i], s.GameFacilityObj.transform, s));
        s.ConfirmBtn = Build.Button("Confirm", r, s);
        s.ConfirmSprite = Build.Add<UISprite>(s.ConfirmBtn);
        // ConfirmBox is read back from the Confirm button with GetComponent; Unity returns null if
        // Build.Button put no BoxCollider there.
        s.ConfirmBox = s.ConfirmBtn.GetComponent<BoxCollider>();
        Build.Button("Return", r, s);
        s.Arrows = new GameObject[] { Sprite("ArrowL", r).gameObject, Sprite("ArrowR", r).gameObject };
        s.ArrowTFs = new Transform[] { s.Arrows[0].transform, s.Arrows[1].transform };
        s.levelMat = new Material();
        s.levelMat.name = "levelMat";
        // Set to empty arrays, so the screen has no panel tweens, flags or arrow sprites of these
        // kinds.
        s.panelTween = new TweenTransform[0];
        s.flagSprite = new UISprite[0];
        s.arrowSprite = new UISprite[0];
        Build.Fill(s);
        return r;
    }

    // 4: loading the level; Start shows when it is loaded. The props shop (SkillProps) sits here.
    static Transform Loading()
    {
        GameObject root = Engine.Prefab("Loading");
        Loading s = Build.Add<Loading>(root);
        Transform r = root.transform;
        s.load = Sprite("LoadSpinner", r).transform;
        s.startObj = Build.Button("Start", r, s);
        s.GiftObj = Build.Obj("Gift", r);
        // The Buy button lives inside PlaneObj. LevelScreen reports Buy as shown or hidden from
        // PlaneObj's own active state.
        s.PlaneObj = Build.Obj("Plane", r);
        Build.Button("Buy", s.PlaneObj.transform, s);
        s.ps = Add<ParticleSystem>("Particles", r);
        GameObject props = Build.Obj("SkillProps", r);
        // SkillProps is a separate script on its own child. Its five buttons target sp, not the
        // Loading script, and it has three count labels.
        SkillProps sp = Build.Add<SkillProps>(props);
        sp.skillLabel = Labels("SkillNum", 3, props.transform);
        Buttons(props.transform, sp, "Skill01", "Skill02", "Skill03", "Skill04", "Skill05");
        // Only the Loading script is filled; sp gets no Build.Fill call here.
        Build.Fill(s);
        return r;
    }

    // 5: the HUD, named "GameRun" and tagged GameRunTag; the combo label and the fire test panel ride on it.
    static Transform GameRun()
    {
        GameObject root = Engine.Prefab("GameRun");
        root.tag = "GameRunTag";
        GameRun s = Build.Add<GameRun>(root);
        Transform r = root.transform;
        s.lifeLabel = Label("LifeLabel", r);
        s.goldLabel = Label("GoldLabel", r);
        s.scoreLabel = Label("ScoreLabel", r);
        s.bloodSprite = Sprite("Blood", r);
        s.fireSprite = Sprite("FireName", r);
        Build.Button("Pause", r, s);

        // Skill01 (lightning) and Skill02 (shield): icon (flashing tweens), cooldown fill, count.
        s.SkillSprite = new UISprite[2];
        // Four parallel arrays: index 0 is Skill01 and index 1 is Skill02. Each button supplies
        // its collider, icon, cooldown sprite and count label at the same index.
        s.propBox = new BoxCollider[2];
        s.propWaitSprite = new UISprite[2];
        s.skillLabel = new UILabel[2];
        for (int i = 0; i < 2; i++)
        {
            string n = "Skill0" + (i + 1);
            GameObject b = Build.Button(n, r, s);
            // The collider is taken from the button object, and it is null if none was added
            // there.
            s.propBox[i] = b.GetComponent<BoxCollider>();
            s.SkillSprite[i] = Sprite(n + "Icon", b.transform);
            s.propWaitSprite[i] = Sprite(n + "Wait", b.transform);
            // A fillAmount of 0 means the cooldown sprite draws nothing at the start.
            s.propWaitSprite[i].fillAmount = 0f;
            s.skillLabel[i] = Label(n + "Num", b.transform);
        }
        // Scale and colour tweens sit on each icon, all quiet and 0.5 seconds long. Their from and
        // to values are not set here.
        s.skill01Scale = Quiet<TweenScale>(s.SkillSprite[0].gameObject, 0.5f);
        s.skill01Color = Quiet<TweenColor>(s.SkillSprite[0].gameObject, 0.5f);
        s.skill02Scale = Quiet<TweenScale>(s.SkillSprite[1].gameObject, 0.5f);
        s.skill02Color = Quiet<TweenColor>(s.SkillSprite[1].gameObject, 0.5f);
        // Skill05 is made without a field; only the tip and its sprites below are kept.
        Build.Button("Skill05", r, s);
        GameObject tip = Build.Button("SkillTip", r, s);
        s.skillTipBG = Build.Add<UISprite>(tip);
        s.skillTipSprite = Sprite("SkillTipIcon", tip.transform);
        s.skillTipName = Sprite("SkillTipName", tip.transform);
        s.ShieldWaveObj = Engine.Prefab("ShieldWave");
        s.GoldObj = Levels.Gold;   // pooled by every level's ObjectBuffer
        // Each GameRun build makes its own GiftTip root, separate from the HUD root.
        s.superGiftObj = GiftTip();

        GameObject combo = Build.Obj("Combo", r);
        // The ComboLabel's label is on the same Combo object, and its font sprite is a child.
        ComboLabel cl = Build.Add<ComboLabel>(combo);
        cl.label = Build.Add<UILabel>(combo);
        cl.Font = Sprite("ComboFont", combo.transform).gameObject;

        GameObject test = Build.Obj("TestFire", r);
        // TestFire gets its level and type labels plus buttons "1" to "6", all sending to tf. Only
        // the HUD script s is filled afterwards.
        TestFire tf = Build.Add<TestFire>(test);
        tf.la = new UILabel[] { Label("TestFireLevel", test.transform), Label("TestFireType", test.transform) };
        for (int i = 1; i <= 6; i++) Build.Button(i.ToString(), test.transform, tf);
        Build.Fill(s);
        return r;
    }

    /// <summary>The super gift offer the HUD opens (Skill05): close or buy.</summary>
    static GameObject GiftTip()
    {
        GameObject root = Engine.Prefab("GiftTip");
        GiftTip s = Build.Add<GiftTip>(root);
        // The close and buy buttons target the GiftTip script; nothing here calls Build.Fill on
        // it.
        Buttons(root.transform, s, "close", "buy");
        return root;
    }

    // 6: pause. Restart and Setting act when their press tween ends (AnimaFinish).
    static Transform Pause()
    {
        GameObject root = Engine.Prefab("Pause");
        Pause s = Build.Add<Pause>(root);
        Transform r = root.transform;
        // Every pause button gets a 0.1 second scale tween that calls Pause's AnimaFinish. None of
        // these tweens is kept in a field.
        foreach (string n in new string[] { "Continue", "Return", "Setting", "Vibrate", "Restart" })
        {
            GameObject b = Build.Button(n, r, s);
            Tween<TweenScale>(b, s, 0.1f);
        }
        // r.Find looks the buttons up by the names in the list above, so renaming "Setting" or
        // "Vibrate" there breaks these lines. musicSprite is on the Setting button itself.
        s.musicSprite = Build.Add<UISprite>(r.Find("Setting").gameObject);
        s.VoideSlashObj = Sprite("VoideSlash", r.Find("Setting")).gameObject;
        s.VibrateSlashObj = Sprite("VibrateSlash", r.Find("Vibrate")).gameObject;
        s.anima = new TweenTransform[0];
        Build.Fill(s);
        return r;
    }

    // 7: settings: music On/Off; the panel's tween (anima) ends in AnimaFinish.
    static Transform Setting()
    {
        GameObject root = Engine.Prefab("Setting");
        Setting s = Build.Add<Setting>(root);
        Transform r = root.transform;
        GameObject panel = Build.Obj("Panel", r);
        TweenTransform t = Tween<TweenTransform>(panel, s, 0.5f);
        // from and to are Transforms, not vectors: PanelOut 800 above and PanelIn at the origin,
        // both siblings of the panel under the root.
        t.from = Build.Obj("PanelOut", r).transform;
        t.from.localPosition = new Vector3(0, 800, 0);
        t.to = Build.Obj("PanelIn", r).transform;
        // The panel starts at PanelOut's position, 800 up and off screen, until anima moves it to
        // PanelIn.
        panel.transform.localPosition = t.from.localPosition;
        s.anima = t;
        // music[0] is On and music[1] is Off.
        s.music = new Transform[] { Build.Button("On", panel.transform, s).transform, Build.Button("Off", panel.transform, s).transform };
        Build.Fill(s);
        return r;
    }

    // 8: the win screen with its score, gold and stars (and the missions checked per level).
    static Transform GameWin()
    {
        GameObject root = Engine.Prefab("GameWin");
        GameWin s = Build.Add<GameWin>(root);
        // The win screen has an AudioSource on its root.
        Build.Add<AudioSource>(root);
        Transform r = root.transform;
        GameObject panel = Build.Obj("Panel", r);
        Transform p = panel.transform;
        s.tween = new UITweener[] { Opening(panel, s) };
        s.curScoreLabel = Label("CurScoreLabel", p);
        s.curGoldLabel = Label("CurGoldLabel", p);
        s.scoreLabel = Label("TotalScoreLabel", p);
        s.goldLabel = Label("TotalGoldLabel", p);
        // Six enemy count labels, EnemyLabel0..EnemyLabel5.
        s.enemeLabel = Labels("EnemyLabel", 6, p);
        s.StarsObj = new GameObject[3];
        // All three stars start inactive. LevelScreen prints the active count as "win: stars n of
        // 3".
        for (int i = 0; i < 3; i++) s.StarsObj[i] = Hidden(Sprite("WinStar" + i, p).gameObject);
        s.enemySprite = new UISprite[0];
        s.xSprite = new UISprite[0];
        Buttons(p, s, "Next", "Return", "video");
        s.levelMission = Missions();
        Build.Fill(s);
        return r;
    }

    /// <summary>The four missions of each level, as SelectLevels describes them ([mission, level] there).</summary>
    static LevelMission[] Missions()
    {
        // Rows are missions 0..3 and columns are levels 0..8, read as type[m, l]. For example,
        // level index 5 has mission 1 DestroyLandUnitsMore and mission 3 HardScoreMore.
        MissionType[,] type =
        {
            { MissionType.Combo, MissionType.Combo, MissionType.Combo, MissionType.Combo, MissionType.Combo, MissionType.Combo, MissionType.Combo, MissionType.Combo, MissionType.Combo },
            { MissionType.ScoreMore, MissionType.HurtLess, MissionType.ScoreMore, MissionType.HurtLess, MissionType.ScoreMore, MissionType.DestroyLandUnitsMore, MissionType.HurtLess, MissionType.HurtLess, MissionType.HurtLess },
            { MissionType.ScoreLess, MissionType.DestroyPlaneMore, MissionType.DestroyLandUnitsMore, MissionType.DestroyLargeAircraftMore, MissionType.DestroyBatteryLess, MissionType.HardPass, MissionType.DestroyBoatMore, MissionType.HardPass, MissionType.HardPass },
            { MissionType.HardPass, MissionType.HardPass, MissionType.HardPass, MissionType.HardPass, MissionType.HardPass, MissionType.HardScoreMore, MissionType.HardPass, MissionType.HardScoreMore, MissionType.HardPass },
        };
        // Each number pairs with the type at the same [m, l]. Level index 0's mission 2 is
        // ScoreLess with 2000, and level index 7's mission 3 is HardScoreMore with 60000.
        int[,] number =
        {
            { 1000, 1000, 1500, 1500, 1800, 1800, 2000, 2000, 2000 },
            { 8000, 1, 10000, 1, 13000, 35, 1, 1, 1 },
            { 2000, 79, 0, 0, 1, 0, 0, 0, 0 },
            { 0, 0, 0, 0, 0, 10000, 0, 60000, 0 },
        };
        LevelMission[] levels = new LevelMission[9];
        for (int l = 0; l < 9; l++)
        {
            // The next loop writes missionList[0..3] without creating the array, so a new
            // LevelMission must already hold a missionList with room for four entries.
            levels[l] = new LevelMission();
            for (int m = 0; m < 4; m++)
            {
                levels[l].missionList[m] = new MissionList();
                levels[l].missionList[m].missionType = type[m, l];
                levels[l].missionList[m].MissionNumber = number[m, l];
            }
        }
        return levels;
    }

    // 9: the fail screen: countdown (its scale tween paces the ticks), revive, restart, upgrade.
    static Transform GameFail()
    {
        GameObject root = Engine.Prefab("GameFail");
        GameFail s = Build.Add<GameFail>(root);
        Transform r = root.transform;
        GameObject panel = Build.Obj("Panel", r);
        Transform p = panel.transform;
        s.tween = new UITweener[] { Opening(panel, s) };
        s.timerLabel = Label("TimerLabel", p);
        // The countdown label pulses with a quiet 1 second scale tween that starts at 1.5. Its
        // "to" is left at the default.
        s.timerTweenScale = Quiet<TweenScale>(s.timerLabel.gameObject, 1f);
        s.timerTweenScale.from = new Vector3(1.5f, 1.5f, 1.5f);
        s.goldLabel = Label("ReviveGoldLabel", p);
        // The revive sprite is added on the Resurgence button itself, and Yuan is a separate
        // sprite beside it.
        s.ResurgenceSprite = Build.Add<UISprite>(Build.Button("Resurgence", p, s));
        s.Yuan = Sprite("Yuan", p).gameObject;
        GameObject up = Build.Button("Up", p, s);
        // The upgrade prompt dot and its label hang under the Up button, so they move with it.
        s.UpPromptDotObj = Build.Obj("UpPromptDot", up.transform);
        s.UpPromptDotLable = Label("UpPromptDotLabel", s.UpPromptDotObj.transform);
        Buttons(p, s, "Restart", "Return", "video");
        Build.Fill(s);
        return r;
    }

    // 10: the shop over the plane selection.
    static Transform Shop()
    {
        GameObject root = Engine.Prefab("Shop");
        Shop s = Build.Add<Shop>(root);
        // Six buy buttons and Return, all sending to the Shop script. The Shop has no tweens and
        // gets no Build.Fill.
        Buttons(root.transform, s, "buy01", "buy02", "buy03", "buy04", "buy05", "buy06", "Return");
        s.tween = new UITweener[0];
        return root.transform;
    }

    // 11, 12: help and about: one opening tween and Return.
    static Transform Help()
    {
        GameObject root = Engine.Prefab("Help");
        Help s = Build.Add<Help>(root);
        GameObject panel = Build.Obj("Panel", root.transform);
        // One opening tween on the panel; the help picture and Return grow in with it. Help gets
        // no Build.Fill.
        s.tween = new UITweener[] { Opening(panel, s) };
        Sprite("HelpPicture", panel.transform);
        Build.Button("Return", panel.transform, s);
        return root.transform;
    }

    static Transform About()
    {
        GameObject root = Engine.Prefab("About");
        About s = Build.Add<About>(root);
        GameObject panel = Build.Obj("Panel", root.transform);
        s.tween = new UITweener[] { Opening(panel, s) };
        // The About picture is a UITexture. LevelScreen prints its mainTexture size, or "none"
        // when it has none.
        s.aboutTex = Add<UITexture>("AboutTexture", panel.transform);
        Build.Button("Return", panel.transform, s);
        return root.transform;
    }

    // 13: achievements, two pages (5 + 3 of the 8); each item slides in (itemTP) and reports its end.
    static Transform Achievement()
    {
        GameObject root = Engine.Prefab("Achievement");
        Achievement s = Build.Add<Achievement>(root);
        GameObject panel = Build.Obj("Panel", root.transform);
        Transform p = panel.transform;
        s.tween = new UITweener[] { Opening(panel, s) };
        s.group = new Group[2];
        for (int g = 0; g < 2; g++)
        {
            // Page 0 holds five items and page 1 holds three, for eight in all.
            int n = g == 0 ? 5 : 3;
            Group page = new Group();
            page.obj = Build.Obj("Page" + g, p);
            page.itemTP = new TweenPosition[n];
            page.starSprite = new UISprite[n];
            page.bgSprite = new UISprite[n];
            for (int i = 0; i < n; i++)
            {
                // Names continue across pages through g * 5 + i: Achievement0..4 on page 0 and
                // Achievement5..7 on page 1. LevelScreen lists earned items by these parent names.
                page.bgSprite[i] = Sprite("Achievement" + (g * 5 + i), page.obj.transform);
                // Each item's slide calls AnimaFinish on the Achievement script; its from and to
                // are not set here.
                page.itemTP[i] = Tween<TweenPosition>(page.bgSprite[i].gameObject, s, 0.3f);
                page.starSprite[i] = Sprite("Star", page.bgSprite[i].transform);
            }
            s.group[g] = page;
        }
        // Page 1 starts inactive, so page 0 is the one LevelScreen finds active and reports as
        // "page 1 of 2".
        s.group[1].obj.SetActive(false);
        // A single Next button sprite is kept; Return is only made by name.
        s.button = new UISprite[] { Build.Add<UISprite>(Build.Button("Next", p, s)) };
        Build.Button("Return", p, s);
        return root.transform;
    }

    // ---- prefabs linked by the boot object ----

    /// <summary>MessagePanelObj: shows UIManager.MessageString for a while (inactive until a message comes).</summary>
    public static GameObject MessagePanel(Transform parent)
    {
        GameObject go = Hidden(Build.Obj("MessagePanel", parent));
        Build.Add<UISprite>(go);
        // Fades from transparent to opaque over 0.3 seconds, disabled until the panel plays it.
        TweenAlpha t = Build.Add<TweenAlpha>(go);
        t.from = 0f;
        t.to = 1f;
        t.duration = 0.3f;
        t.enabled = false;
        // The message text goes in a child label, and Time is set to 2 seconds on KV_MessagePanel.
        KV_MessagePanel m = Build.Add<KV_MessagePanel>(go);
        m.MessageLable = Label("MessageLabel", go.transform);
        m.Time = 2f;
        return go;
    }

    /// <summary>unlockLevelsObj: the offer to open all levels (hides itself when its pictures are missing).</summary>
    public static GameObject UnlockLevels()
    {
        GameObject root = Engine.Prefab("UnlockLevels");
        UnlockLevels s = Build.Add<UnlockLevels>(root);
        s.unlock = new UITexture[4];
        string[] names = { "Unlock1Texture", "UnlockTexture", "CloseTexture", "UnlockLevelsTexture" };
        // The four textures are stored in the order of names, so unlock[3] is UnlockLevelsTexture.
        for (int i = 0; i < 4; i++) s.unlock[i] = Add<UITexture>(names[i], root.transform);
        // obj points back at this same root.
        s.obj = root;
        Buttons(root.transform, s, "close", "unlock");
        return root;
    }

    /// <summary>giftObj: the supply box counting down to its coins; its button calls GetCoins.</summary>
    public static Transform Gift()
    {
        GameObject root = Engine.Prefab("Gift");
        Gift s = Build.Add<Gift>(root);
        s.wait = Build.Obj("Wait", root.transform);
        s.timeLabel = Label("GiftTimeLabel", s.wait.transform);
        s.get = Build.Obj("GetCoins", root.transform);
        // The GetCoins child gets a collider and a MyUIButton. sendTarget is the root, where the
        // Gift script lives, so the GetCoins call reaches it; tweenTarget is the button's own
        // transform.
        Build.Add<BoxCollider>(s.get);
        MyUIButton b = Build.Add<MyUIButton>(s.get);
        b.sendTarget = root.transform;
        b.functionName = "GetCoins";
        b.tweenTarget = s.get.transform;
        return root.transform;
    }

    /// <summary>winTipPrefab: the "mission complete" tip put under texEffectsParent on a win.</summary>
    public static Transform WinTip()
    {
        GameObject root = Engine.Prefab("WinTip");
        // Just a root with one sprite and no script.
        Sprite("WinTipSprite", root.transform);
        return root.transform;
    }
}
