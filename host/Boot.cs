// The boot scene ("Boot", loaded first): the object named "UIManager" that lives across scene loads
// (UIManager, PCManager, PaymentUnityDemo, the music AudioSource), its UI root and camera, and the
// UIAnima object with the menu camera. UIManager.Awake then opens the main menu.
using UnityEngine;

public static class Boot
{
    /// <summary>The build type the boot object's UIManager is given (Program sets it from SHMUP_BUILD).</summary>
    public static BuildType Type = BuildType.PaymentJoy;

    public static void Build()
    {
        GameObject root = global::Build.Obj("UIManager");
        UIManager ui = global::Build.Add<UIManager>(root);
        ui.buildType = Type;
        PCManager pcm = global::Build.Add<PCManager>(root);
        Levels.Planes(pcm);
        global::Build.Add<PaymentUnityDemo>(root);
        global::Build.Add<AudioSource>(root);
        ui.music = new AudioClip[5];
        for (int i = 0; i < ui.music.Length; i++) ui.music[i] = Levels.Clip("music" + i);

        // "UI Root (2D)/Camera" (SelectLevels looks the camera up by this path) holds the menus.
        GameObject uiRoot = global::Build.Obj("UI Root (2D)", root.transform);
        GameObject cam = global::Build.Obj("Camera", uiRoot.transform);
        ui.uiCamera = global::Build.Add<Camera>(cam);
        ui.uiParent = global::Build.Obj("Anchor", cam.transform).transform;
        ui.texEffectsParent = global::Build.Obj("TexEffects", cam.transform).transform;
        ui.MessagePanelObj = Menus.MessagePanel(cam.transform);
        ui.unlockLevelsObj = Menus.UnlockLevels();
        ui.giftObj = Menus.Gift();
        ui.winTipPrefab = Menus.WinTip();
        ui.currentMenu = Menus.All(pcm);

        UIAnima(root.transform);
    }

    /// <summary>
    /// The menu's 3D show: an Animation with the named clips, the menu camera (uiAnimaCameraTag, its
    /// TweenTransform flies back to the menu pose) and CameraA. It is a child of the kept UIManager
    /// object, since the screens find it again after a level has been played.
    /// </summary>
    static void UIAnima(Transform parent)
    {
        GameObject anima = global::Build.Obj("UIAnima", parent);
        anima.tag = "UIAnimaTag";
        Animation clips = global::Build.Add<Animation>(anima);
        clips.AddClip("MainMenu", 3f);
        clips.AddClip("MainMenuLoop", 2f);
        for (int i = 1; i <= 4; i++)
        {
            clips.AddClip("plane0" + i, 1f);
            if (i > 1) clips.AddClip("plane0" + i + "R", 1f);
        }

        GameObject pose = global::Build.Obj("MenuCameraPose", anima.transform);
        pose.transform.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
        pose.transform.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);
        GameObject cam = global::Build.Obj("UIAnimaCamera", anima.transform);
        cam.tag = "uiAnimaCameraTag";
        cam.transform.position = pose.transform.position;
        cam.transform.rotation = pose.transform.rotation;
        global::Build.Add<Camera>(cam);
        TweenTransform back = global::Build.Add<TweenTransform>(cam);
        back.to = pose.transform;
        back.duration = 1f;
        back.enabled = false;
        GameObject cameraA = global::Build.Obj("CameraA", anima.transform);
        cameraA.tag = "CameraA";
    }
}
