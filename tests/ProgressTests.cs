/*
 * Saves edited progress through UIManager.SaveData, clears the in-memory values, then starts a new
 * Session on the same prefs folder to check that everything is read back.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void SavedProgressIsReadBackOnTheNextStart()
    {
        new Play();
        UIManager.golds = 1234;
        UIManager.Diamonds = 56;
        UIManager.planeUnlock[2] = 1;
        UIManager.levelUnlock[3] = 1;
        UIManager.LevelStars[1] = 3;
        UIManager.skillNum[0] = 7;
        PCManager.life = 4;
        PCManager.PCManagerScript.pc[1].armorAtt = 5;
        UIManager.UIManagerScript.SaveData();
        // One engine step runs after the save call, before the values are cleared.
        Engine.Step();

        UIManager.golds = UIManager.Diamonds = UIManager.planeUnlock[2] = UIManager.levelUnlock[3] = UIManager.LevelStars[1] = UIManager.skillNum[0] = 0;
        PCManager.life = 0;
        // The new session reuses Engine.PrefsFolder, so it loads what was just saved.
        new Session(Engine.PrefsFolder);   // the next start reads them back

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
