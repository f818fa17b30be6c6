using System.IO;
using UnityEngine;

/// <summary>Starts the host's boot scene in-process, with fresh saved data, and issues the player's commands.</summary>
public class Play
{
    public readonly Session Session;
    public string Last;

    public Play(string scene = "Boot")
    {
        Session = new Session(Directory.CreateTempSubdirectory().FullName, scene);
        Debug.Errors.Clear();
        Last = Session.Screen();
    }

    public string Do(params string[] commands)
    {
        foreach (string c in commands) Last = Session.Do(c);
        return Last;
    }

    /// <summary>Takes the level's spawners and score markers away before Start, for tests of the player alone.</summary>
    public void NoWaves()
    {
        foreach (GameObject g in Engine.Objects) if (g.tag == "NpcCreat" || g.GetComponent<ScoreRay>() != null) Object.Destroy(g);
    }

    public UIManager.UISTATE State { get { return UIManager.UIManagerScript.uiState; } }
}
