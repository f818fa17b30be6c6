/*
 * Loads four images for the unlock-levels popup from StreamingAssets and places them on the unlock
 * textures. If any load fails, it deactivates obj instead. While the popup is shown, it alternates
 * unlock[0] and unlock[1] to make them flash. It destroys itself when the close button is pressed
 * or once UIManager.openAllLevels becomes 1. The unlock button starts a pack 1 or buy01 purchase.
 */
using UnityEngine;
using System.Collections;

public class UnlockLevels : MonoBehaviour {

    public UITexture[] unlock;
    public GameObject obj;
    float addTime;
    bool changeAdd;

    IEnumerator Start()
    {
        string[] url = new string[4];

        if (Application.platform == RuntimePlatform.Android)
        {
            url[0] = Application.streamingAssetsPath + "/unlockLevels/unlockLevels.png";
            url[1] = Application.streamingAssetsPath + "/unlockLevels/unlock.png";
            url[2] = Application.streamingAssetsPath + "/unlockLevels/unlock1.png";
            url[3] = Application.streamingAssetsPath + "/unlockLevels/X.png";
        }
        else
        {
            url[0] = "file://" + Application.streamingAssetsPath + "/unlockLevels/unlockLevels.png";
            url[1] = "file://" + Application.streamingAssetsPath + "/unlockLevels/unlock.png";
            url[2] = "file://" + Application.streamingAssetsPath + "/unlockLevels/unlock1.png";
            url[3] = "file://" + Application.streamingAssetsPath + "/unlockLevels/X.png";
        }
        // All four requests start together; the yields then wait for each in turn, so the total
        // wait is about the time of the slowest load.
        WWW www1 = new WWW(url[0]);
        WWW www2 = new WWW(url[1]);
        WWW www3 = new WWW(url[2]);
        WWW www4 = new WWW(url[3]);
        yield return www1;
        yield return www2;
        yield return www3;
        yield return www4;
        // Textures are assigned only if all four loads succeeded, so the popup never shows a
        // partial set.
        if (www1.error == null && www2.error == null && www3.error == null && www4.error == null)
        {
            // The order of the files is not the order of the slots: unlock[3] gets
            // unlockLevels.png, unlock[0] gets unlock1.png, unlock[1] gets unlock.png, and
            // unlock[2] gets X.png.
            unlock[3].mainTexture = www1.texture;
            unlock[3].MakePixelPerfect();
            unlock[0].mainTexture = www3.texture;
            unlock[0].MakePixelPerfect();
            unlock[1].mainTexture = www2.texture;
            unlock[1].MakePixelPerfect();
            unlock[2].mainTexture = www4.texture;
            unlock[2].MakePixelPerfect();
        }
        else
        {
            obj.SetActiveRecursively(false);
        }
    }

    void Update()
    {
        AddSpriteFlash();
        // Checked every frame, so unlocking all levels from anywhere closes the popup on the next
        // frame.
        if (UIManager.openAllLevels == 1)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Flips changeAdd every 0.3 seconds, so exactly one of unlock[0] and unlock[1] is enabled at a
    /// time.
    /// </summary>
    void AddSpriteFlash()
    {
        addTime += Time.deltaTime;
        if (addTime > 0.3f)
        {
            addTime = 0f;
            changeAdd = !changeAdd;
        }
        if (changeAdd)
        {
            unlock[0].enabled = true;
            unlock[1].enabled = false;
        }
        else
        {
            unlock[0].enabled = false;
            unlock[1].enabled = true;
        }
    }

    void ButtonMessage(string name)
    {
        switch (name)
        {
            case "close":
                Destroy(gameObject);
                break;
            case "unlock":
                if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(1, UIManager.UIManagerScript.gameObject, "ConfirmMessage");
                }
                else
                {
                    // On the Payment build, the callback ignores payResult.
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy01, ItemIdEnum.buy01, 0, (bool payResult) => { });
                }
                break;
        }
    }
}
