/*
 * Debug panel for the current player craft: while the game is running it shows the craft's fire
 * level and fire type, and its buttons call PCManager to change them or to add a wingman.
 */
using UnityEngine;

public class TestFire : MonoBehaviour
{
    public UILabel[] la;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Labels update only in the GameRun state; in other states they keep their last text.
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
        {
            // Adds 1 for display, so a stored fireLevel of 0 shows as "fire 1".
            la[0].text = "fire " + (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel + 1);
            la[1].text = "type " + (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireType + 1);

        }
    }

    /// <summary>
    /// Ignores every button outside GameRun. Buttons "1" to "4" raise or lower the fire level and
    /// the fire type, and "5" and "6" call Wingman01 with 0 or 1.
    /// </summary>
    void ButtonMessage(string name)
    {
        if (UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun)
        {
            return;
        }

        switch (name)
        {
            case "1":
                PCManager.PCManagerScript.FireUp();
                break;
            case "2":
                PCManager.PCManagerScript.FireDown();
                break;
            case "3":
                PCManager.PCManagerScript.TypeUp();
                break;
            case "4":
                PCManager.PCManagerScript.TypeDown();
                break;
            case "5":
                PCManager.PCManagerScript.Wingman01(0);
                break;
            case "6":
                PCManager.PCManagerScript.Wingman01(1);
                break;
        }
    }
}
