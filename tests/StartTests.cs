/*
 * Walks one full round trip from the main menu into a running level and back out to plane
 * selection, checking the UI state at each screen.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void PlayerWalksFromTheMainMenuIntoALevelAndBack()
    {
        Play p = new Play();
        Assert.Equal(UIManager.UISTATE.MainMenu, p.State);
        p.Do("wait 3", "click 1", "wait 5");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        p.Do("click Confirm", "wait 3");
        Assert.Equal(UIManager.UISTATE.SelectLevels, p.State);
        p.Do("click Confirm", "wait 3");
        // The second Confirm starts loading GameScene01, which waits on the Start button.
        Assert.Equal(UIManager.UISTATE.Loading, p.State);
        Assert.Equal("GameScene01", Engine.CurrentScene);
        p.Do("click Start", "wait 4");
        Assert.Equal(UIManager.UISTATE.GameRun, p.State);
        Transform plane = PCManager.PCManagerScript.pcObj;
        Assert.True(plane);
        Assert.Equal(PCManager.PCSTATE.shoot, PCManager.PCManagerScript.pcState);
        // Escape in a level pauses. Return from the pause menu goes back to plane selection.
        p.Do("key Escape", "wait 1");
        Assert.Equal(UIManager.UISTATE.GamePause, p.State);
        p.Do("click Return", "wait 3");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Empty(Debug.Errors);
    }
}
