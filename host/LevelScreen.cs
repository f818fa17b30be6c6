// What the level screen and the loading screen show beyond their labels: each level locked or open
// with its stars, the lit difficulty, the mission marks and Confirm; the spinner, Start and Buy.
using System.Linq;
using System.Text;
using UnityEngine;

public static class LevelScreen
{
    public static string Lines()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject g in Engine.Objects)
        {
            SelectLevels s = g.GetComponent<SelectLevels>();
            if (s != null)
            {
                string[] levels = new string[s.LevelObjs.Length];
                for (int i = 0; i < levels.Length; i++)
                {
                    Transform picture = s.LevelObjs[i].transform.Find(i.ToString());
                    levels[i] = (i + 1) + (picture.gameObject.activeSelf ? " open " + new string('*', picture.GetComponent<HideLevelStars>().Stars.Count(o => o.activeSelf)) : " locked");
                    if (i == UIManager.curLevelID) levels[i] = "[" + levels[i].Trim() + "]";
                }
                sb.AppendLine("levels: " + string.Join(", ", levels.Select(t => t.Trim())));
                string[] names = { "Easy", "Normal", "Hard" };
                sb.Append("difficulty:");
                if (!s.GameFacilityObj.activeSelf) sb.Append(" (none)");
                else for (int i = 0; i < s.facility.Length; i++) sb.Append(" " + names[i] + (s.facility[i].spriteName == "Light" ? " (lit)" : ""));
                sb.Append("   missions done:");
                foreach (UISprite d in s.MissionDotsSprite) sb.Append(d.gameObject.activeSelf ? (d.spriteName == "lightPoint" ? " yes" : " no") : " -");
                sb.AppendLine("   Confirm: " + (s.ConfirmBtn.activeSelf ? "shown" : "hidden"));
            }
            Loading l = g.GetComponent<Loading>();
            if (l != null)
                sb.AppendLine("loading: spinner " + (Loading.loadSuccend ? "stopped" : "turning") + "   time " + (Time.timeScale == 0 ? "stopped" : "running")
                    + "   Start: " + (l.startObj.activeSelf ? "shown" : "hidden") + "   Buy: " + (l.PlaneObj.activeSelf ? "shown" : "hidden"));
        }
        return sb.ToString();
    }
}
