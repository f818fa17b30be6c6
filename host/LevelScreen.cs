// What the level screen and the loading screen show beyond their labels: each level locked or open
// with its stars, the lit difficulty, the mission marks and Confirm; the spinner, Start and Buy.
// Also what other screens show only in sprites: the achievements page and its lit stars, the About
// picture, the win screen's stars, and in a level the boss once it has come and the enemies on screen.
using System.Linq;
using System.Reflection;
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
            Achievement a = g.GetComponent<Achievement>();
            if (a != null)
            {
                int page = System.Array.FindIndex(a.group, p => p.obj.activeSelf);
                string earned = string.Join(", ", a.group[page].starSprite.Where(t => t.enabled).Select(t => t.transform.parent.name));
                sb.AppendLine("achievements: page " + (page + 1) + " of " + a.group.Length + "   earned: " + (earned == "" ? "none" : earned));
            }
            About about = g.GetComponent<About>();
            if (about != null)
                sb.AppendLine("about: picture " + (about.aboutTex.mainTexture ? about.aboutTex.mainTexture.width + "x" + about.aboutTex.mainTexture.height : "none"));
            GameWin w = g.GetComponent<GameWin>();
            if (w != null) sb.AppendLine("win: stars " + w.StarsObj.Count(o => o.activeSelf) + " of 3");
            Boss b = g.GetComponent<Boss>();
            if (b != null)
                sb.AppendLine("boss: " + b.GetType().Name + "   state: " + typeof(Boss).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b)
                    + "   health: " + b.maxBlood);
        }
        if (UIManager.UIManagerScript && UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) sb.AppendLine("enemies on screen: " + UIManager.ScreenNpcNum);
        return sb.ToString();
    }
}
