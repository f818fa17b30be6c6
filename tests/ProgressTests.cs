using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    static UIManager Start(string prefs)
    {
        Statics.Restore();   // first values taken (or put back) before this test changes them
        Engine.Reset();
        Engine.PrefsFolder = prefs;
        Engine.RegisterScene("Boot", () =>
        {
            GameObject menu = Engine.Prefab("menu");
            GameObject go = new GameObject("UIManager");
            PCManager pcm = go.AddComponent<PCManager>();
            pcm.pc = new PC[4];
            for (int i = 0; i < 4; i++) pcm.pc[i] = new PC { fireAtt = 1, dodgeAtt = 1, armorAtt = 1 };
            UIManager ui = go.AddComponent<UIManager>();
            ui.currentMenu = new UIMenu[14];
            for (int i = 0; i < 14; i++) ui.currentMenu[i] = new UIMenu { obj = menu.transform };
            ui.uiParent = go.transform;
        });
        Engine.LoadScene("Boot");
        Engine.Step();
        return UIManager.UIManagerScript;
    }

    [Fact]
    public void SavedProgressIsReadBackOnTheNextStart()
    {
        string prefs = Directory.CreateTempSubdirectory().FullName;
        UIManager ui = Start(prefs);
        UIManager.golds = 1234;
        UIManager.Diamonds = 56;
        UIManager.planeUnlock[2] = 1;
        UIManager.levelUnlock[3] = 1;
        UIManager.LevelStars[1] = 3;
        UIManager.skillNum[0] = 7;
        PCManager.life = 4;
        PCManager.PCManagerScript.pc[1].armorAtt = 5;
        ui.SaveData();
        Engine.Step();

        UIManager.golds = UIManager.Diamonds = UIManager.planeUnlock[2] = UIManager.levelUnlock[3] = UIManager.LevelStars[1] = UIManager.skillNum[0] = 0;
        PCManager.life = 0;
        Start(prefs);

        Assert.Equal(1234, UIManager.golds);
        Assert.Equal(56, UIManager.Diamonds);
        Assert.Equal(1, UIManager.planeUnlock[2]);
        Assert.Equal(1, UIManager.levelUnlock[3]);
        Assert.Equal(3, UIManager.LevelStars[1]);
        Assert.Equal(7, UIManager.skillNum[0]);
        Assert.Equal(4, PCManager.life);
        Assert.Equal(5, PCManager.PCManagerScript.pc[1].armorAtt);
    }
}
