// What the plane screen shows besides its labels (sprites and bars): the plane chosen, the clip the
// UIAnima object plays for it, its name, stars, bars, and whether it is unlocked.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class PlaneScreen
{
    public static string Describe()
    {
        SelectPlane s = SelectPlane.select_plane;
        if (!s || UIManager.UIManagerScript.uiState != UIManager.UISTATE.SelectPlane) return "";
        int i = SelectPlane.curPlane;
        string clip = (string)typeof(SelectPlane).GetField("planeAnima", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s);
        UISprite name = s.planeName.FirstOrDefault(n => n.gameObject.activeSelf);
        string open = string.Join(" ", new[] { s.NewHandGiftPlaneObj, s.VIPPanelObj, s.opinionPanelObj }.Where(g => g.activeSelf).Select(g => g.name));
        return string.Format("plane {0} of 4: {1}, {2}   clip: {3}   stars: {4}   fire/dodge/armor: {5:F2}/{6:F2}/{7:F2}   panel: {8} {9}\n",
            i + 1, name ? name.name : "-", UIManager.planeUnlock[i] == 1 ? "unlocked" : "locked", clip,
            s.Stars.Count(t => t.gameObject.activeSelf), s.fire[0].fillAmount, s.dodge[0].fillAmount, s.armor[0].fillAmount,
            UIManager.UIFocus == "UpAtt" ? "upgrade" : "select", open);
    }
}
