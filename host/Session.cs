// Does Unity's part for one run: builds the scenes, runs the frames and turns typed commands into touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class Session
{
    /// <summary>
    /// True once a quit command has run or the game itself asked the engine to quit; Program stops
    /// reading commands as soon as this turns true.
    /// </summary>
    public bool Over { get { return quit || Engine.QuitRequested; } }
    bool quit;

    public Session(string prefsFolder, string scene = "Boot")
    {
        // Statics go back to their first values before the engine resets, so a second Session in
        // the same process starts like a fresh launch and not with the last run's lives, gold or
        // menus.
        Statics.Restore();
        Engine.Reset();
        Engine.PrefsFolder = prefsFolder;
        Engine.StreamingAssetsPath = StreamingAssets();
        UnityEngine.Screen.SetResolution(480, 800, true);
        JavaPlugins.RegisterAll();
        // Scenes are registered before LoadScene, so the scene name given must be Boot, Testing or
        // one that Levels.Register adds; the single Step after loading runs a first frame so
        // Screen already sees the built objects.
        Engine.RegisterScene("Boot", Boot.Build);
        Engine.RegisterScene("Testing", TestingScene.Build);
        Levels.Register();
        Engine.LoadScene(scene);
        Engine.Step();
    }

    static string StreamingAssets()
    {
        // Climbs from the program's folder through each parent and takes the nearest
        // StreamingAssets folder it finds.
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "StreamingAssets"))) return Path.Combine(d.FullName, "StreamingAssets");
        // When no parent has one, the path under the program folder is returned even though it
        // does not exist.
        return Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>
    /// Parsed with the invariant culture, so "0.5" reads the same whatever the machine's locale is.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command and returns the screen as text.</summary>
    public string Do(string command)
    {
        // Splitting with empty entries removed lets extra spaces pass, so "click   Play" gives
        // ["click", "Play"]; an empty command goes to the default case and returns the help note.
        string[] w = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string note = "";
        switch (w.Length == 0 ? "" : w[0])
        {
            case "click":
            case "drag":
                GameObject target = Live(w.Length > 1 ? w[1] : "");
                if (target == null) { note = "no live object named " + (w.Length > 1 ? w[1] : "") + "\n"; break; }
                // A tap is sent as press, three frames, an optional OnDrag by DX DY, release,
                // OnClick for click only, then one frame; DontRequireReceiver keeps objects
                // without a handler from failing.
                target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                Frames(3);
                if (w[0] == "drag") { target.SendMessage("OnDrag", new Vector2(F(w[2]), F(w[3])), SendMessageOptions.DontRequireReceiver); Frames(1); }
                target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                if (w[0] == "click") target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                Frames(1);
                break;
            case "touch": Input.SetPointer(true, new Vector3(F(w[1]), F(w[2]), 0)); Frames(1); break;
            case "release": Input.SetPointer(false, Input.mousePosition); Frames(1); break;
            case "key": Input.SetKeyUp(KeyCode.Escape); Frames(1); break;
            case "wait": Engine.Run(F(w[1])); break;
            case "show": break;
            case "quit": quit = true; break;
            default: note = "commands: click NAME, drag NAME DX DY, touch X Y, release, key Escape, wait SECONDS, show, quit\n"; break;
        }
        return note + Screen();
    }

    /// <summary>
    /// Stops stepping early once the game has asked to quit, so no frame runs after the end.
    /// </summary>
    void Frames(int n) { for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step(); }

    /// <summary>The live object of that name that takes touches (with a collider), or a uGUI button whose title it is.</summary>
    static GameObject Live(string name)
    {
        // When several objects share the name, the last one wins; one with an enabled collider is
        // preferred, then one with no collider, and one whose collider is off is never picked by
        // name.
        List<GameObject> live = Engine.Objects.Where(g => g.name == name).ToList();
        // NGUI delivers no touch to a button whose collider is off.
        GameObject hit = live.LastOrDefault(g => g.GetComponent<Collider>() != null && g.GetComponent<Collider>().enabled)
            ?? live.LastOrDefault(g => g.GetComponent<Collider>() == null);
        if (hit != null) return hit;
        // Falls back to a uGUI Text showing exactly that string and returns its parent, the button
        // that holds the title.
        foreach (GameObject g in Engine.Objects)
        {
            UnityEngine.UI.Text t = g.GetComponent<UnityEngine.UI.Text>();
            if (t != null && t.text == name && g.transform.parent != null) return g.transform.parent.gameObject;
        }
        return null;
    }

    /// <summary>What `click` and `drag` reach now: NGUI buttons and drag areas, and the titles of uGUI buttons.</summary>
    static IEnumerable<string> Buttons()
    {
        foreach (GameObject g in Engine.Objects)
        {
            Collider c = g.GetComponent<Collider>();
            // Objects without any collider are still listed; only a collider that is switched off
            // hides the object.
            if (c != null && !c.enabled) continue;
            if (g.GetComponent<MyUIButton>() != null) yield return g.name;
            else if (g.GetComponent<DragChooseLevel>() != null) yield return g.name + " (drag)";
            else if (g.GetComponent<UnityEngine.UI.Button>() != null) yield return g.GetComponentInChildren<UnityEngine.UI.Text>().text;
        }
    }

    public string Screen()
    {
        StringBuilder sb = new StringBuilder();
        if (Engine.QuitRequested) sb.AppendLine("the game has ended");
        UIManager ui = UIManager.UIManagerScript;
        if (ui != null)
        {
            // currentMenu is indexed by the uiState enum's number.
            UIMenu m = ui.currentMenu[(int)ui.uiState];
            sb.AppendLine("uiState: " + ui.uiState + "   menu: " + (m.menu ? m.menu.name : "-") + "   scene: " + Engine.CurrentScene
                + "   music: " + (UIManager.playMusic ? "on" : "off"));
            sb.AppendLine(string.Format("lives: {0}   blood: {1}   gold: {2} (+{3})   diamonds: {4}   score: {5} (+{6})",
                PCManager.life, PCManager.blood, UIManager.golds, UIManager.goldsTemp, UIManager.Diamonds, UIManager.score, UIManager.scoreTemp));
        }
        sb.Append(PlaneScreen.Describe());
        PCManager pcm = PCManager.PCManagerScript;
        if (pcm != null && pcm.pcObj && ui != null && ui.gameCamera)
        {
            // The plane's world position is turned into pixels through the game camera.
            Vector3 at = ui.gameCamera.WorldToScreenPoint(pcm.pcObj.position);
            sb.AppendLine(string.Format("plane: {0} at screen ({1:F0}, {2:F0})", pcm.pcState, at.x, at.y));
        }
        foreach (GameObject g in Engine.Objects)
        {
            UILabel l = g.GetComponent<UILabel>();
            if (l != null && !string.IsNullOrEmpty(l.text)) sb.AppendLine("  " + g.name + ": " + l.text);
            UnityEngine.UI.Text t = g.GetComponent<UnityEngine.UI.Text>();
            if (t != null && !string.IsNullOrEmpty(t.text)) sb.AppendLine("  " + g.name + ": " + t.text);
        }
        sb.Append(LevelScreen.Lines());
        if (UIManager.MessagePanelObjStatic && UIManager.MessagePanelObjStatic.activeInHierarchy)
            sb.AppendLine("message: " + UIManager.MessageString);
        // Distinct drops repeats, since several buttons can share a name or title.
        sb.AppendLine("buttons: " + string.Join(", ", Buttons().Distinct()));
        return sb.ToString();
    }
}
