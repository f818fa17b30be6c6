/*
 * Runs the shop screen: button names arrive through ButtonMessage and either open a confirmation
 * dialog or start a purchase directly, depending on UIManager.SDKAffirm. The purchase goes through
 * PaymentUnityDemo or Payment, depending on UIManager's buildType. BuyIndex and myItemIdEnum carry
 * the chosen pack from the button handler to the confirmation callback BuyDiamons01. A successful
 * payment ends in BuyDiamons, which grants the currency and saves. The shared
 * UIManager.isClickButton flag blocks input while the Return step runs, and AnimaFinish both
 * handles leaving the screen and clears that flag.
 */
using UnityEngine;

public class Shop : MonoBehaviour {

    public UITweener[] tween;
    /// <summary>
    /// Holds the name of the last button handled; AnimaFinish reads it to decide whether to leave
    /// the shop, then empties it.
    /// </summary>
    private string curButton;

    /// <summary>
    /// Set by each buyNN button so BuyDiamons01 can pass the same item to Payment.StartBuyItem
    /// after the dialog is confirmed.
    /// </summary>
    public ItemIdEnum myItemIdEnum;
    /// <summary>
    /// Pack number from 1 to 6, set by the buyNN buttons; BuyDiamons reads it to choose the reward,
    /// and PaymentUnityDemo.Buy receives it.
    /// </summary>
    int BuyIndex;

    /// <summary>
    /// Calls AnimaFinish with an empty curButton, so it takes no Return action and only clears
    /// UIManager.isClickButton, letting the buttons respond.
    /// </summary>
    void Start()
    {
        curButton = string.Empty;
        AnimaFinish();
    }
	
	void Update ()
    {
        // Treats the Escape key like the Return button, so it goes through the same isClickButton
        // guard.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ButtonMessage("Return");
        }
	}

    /// <summary>
    /// Leaves the shop only when the last button was Return: it switches UIManager to the
    /// SelectPlane state and destroys this object. In every case it then resets curButton and
    /// releases the shared click lock.
    /// </summary>
    void AnimaFinish()
    {
        if (curButton == "Return")
        {
            UIManager.UIManagerScript.uiState = UIManager.UISTATE.SelectPlane;
            Destroy(gameObject);
        }

        curButton = string.Empty;
        UIManager.isClickButton = false;
    }

    /// <summary>
    /// Callback for the confirmation dialog that the buyNN buttons open. Any result other than
    /// "Positive" does nothing. On "Positive" it starts the payment for the stored BuyIndex and
    /// myItemIdEnum.
    /// </summary>
    void BuyDiamons01(string result)
    {
        if (result == "Positive")
        {
            // With a build type other than PaymentJoy or Payment, no purchase starts.
            if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
            {
                // PaymentUnityDemo receives this object and the method name BuyDiamons, and not a
                // delegate.
                PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
            }
            else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
            {
                // The lambda grants the reward only when payResult is true; a failed payment
                // grants nothing and shows no message.
                Payment.Instance.StartBuyItem(myItemIdEnum, myItemIdEnum, 0, (bool payResult) =>
                {
                    if (payResult)
                    {
                        BuyDiamons("Positive");
                    }
                });
            }
        }
    }

    /// <summary>
    /// Grants the reward for BuyIndex once a payment reports success, shows the first BuySuccced
    /// message, and saves through UIManager. A result other than "Positive" changes nothing.
    /// </summary>
    void BuyDiamons(string result)
    {
        if (result == "Positive")
        {
            // Packs 1 to 5 add diamonds (30, 60, 100, 200 and 600), and pack 6 adds gold. A
            // BuyIndex outside 1 to 6 matches no case, so nothing is granted, but the success
            // message and the save still run.
            switch (BuyIndex)
            {
                case 1:
                    UIManager.AddDiamond(30);
                    break;
                case 2:
                    UIManager.AddDiamond(60);
                    break;
                case 3:
                    UIManager.AddDiamond(100);
                    break;
                case 4:
                    UIManager.AddDiamond(200);
                    break;
                case 5:
                    UIManager.AddDiamond(600);
                    break;
                // Pack 6 is the only one that also calls ChangeAchievement, with argument 4.
                case 6:
                    UIManager.AddGold(100000);
                    UIManager.ChangeAchievement(4);
                    break;
            }
            // Runs after the switch, so every "Positive" result shows the message and saves,
            // whichever case ran.
            UIManager.SetMessage(UIManager.BuySuccced[0], false);
            UIManager.UIManagerScript.SaveData();
        }
    }

    /// <summary>
    /// Handles a button by name, but only while UIManager.isClickButton is false; otherwise the
    /// click is dropped. Each buyNN case repeats the same steps with its own pack number and item.
    /// </summary>
    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
        {
            return;
        }

        // Recorded before the switch, so an unknown button name also overwrites curButton.
        curButton = name;

        switch (curButton)
        {
            // The six buyNN cases differ only in BuyIndex, the ItemIdEnum value and the dialog
            // text, which states the price and the amount.
            case "buy01":
                myItemIdEnum = ItemIdEnum.buy01;
                // Purchases need UIManager.activateTip to be 0; any other value shows a "game not
                // activated, feature not enabled" message instead.
                if (UIManager.activateTip == 0)
                {
                    // When SDKAffirm is "0", the player confirms first through Message.TipDialog,
                    // whose callback name is BuyDiamons01. Any other value skips the dialog and
                    // starts the payment at once.
                    if (UIManager.SDKAffirm == "0")
                    {
                        Debug.Log("Message");
                        // BuyIndex has to be set before the dialog opens, because BuyDiamons01 and
                        // BuyDiamons read it later.
                        BuyIndex = 1;
                        Message.TipDialog("购买", "花费3元，购买30个钻石！", gameObject, "BuyDiamons01");
                    }
                    else
                    {
                        BuyIndex = 1;
                        // This direct path repeats the body of BuyDiamons01, so the two must be
                        // changed together.
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy01, ItemIdEnum.buy01, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyDiamons("Positive");
                                }
                            });
                        }
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            // Same steps as buy01, with pack 2 and ItemIdEnum.buy02.
            case "buy02":
                myItemIdEnum = ItemIdEnum.buy02;
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        BuyIndex = 2;
                        Message.TipDialog("购买", "花费5元，购买60个钻石！", gameObject, "BuyDiamons01");
                    }
                    else
                    {
                        BuyIndex = 2;
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy02, ItemIdEnum.buy02, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyDiamons("Positive");
                                }
                            });
                        }
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            case "buy03":
                myItemIdEnum = ItemIdEnum.buy03;
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        BuyIndex = 3;
                        Message.TipDialog("购买", "花费8元，购买100个钻石！", gameObject, "BuyDiamons01");
                    }
                    else
                    {
                        BuyIndex = 3;
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy03, ItemIdEnum.buy03, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyDiamons("Positive");
                                }
                            });
                        }
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            case "buy04":
                myItemIdEnum = ItemIdEnum.buy04;
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        BuyIndex = 4;
                        Message.TipDialog("购买", "花费13元，购买200个钻石！", gameObject, "BuyDiamons01");
                    }
                    else
                    {
                        BuyIndex = 4;
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy04, ItemIdEnum.buy04, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyDiamons("Positive");
                                }
                            });
                        }
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            case "buy05":
                myItemIdEnum = ItemIdEnum.buy05;
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        BuyIndex = 5;
                        Message.TipDialog("购买", "花费30元，购买600个钻石！", gameObject, "BuyDiamons01");
                    }
                    else
                    {
                        BuyIndex = 5;
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy05, ItemIdEnum.buy05, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyDiamons("Positive");
                                }
                            });
                        }
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            case "buy06":
                myItemIdEnum = ItemIdEnum.buy06;
                if (UIManager.activateTip == 0)
                {
                    if (UIManager.SDKAffirm == "0")
                    {
                        BuyIndex = 6;
                        // The only pack that sells gold, 100000, rather than diamonds; it maps to
                        // case 6 in BuyDiamons.
                        Message.TipDialog("购买", "花费5元，购买100000金币！", gameObject, "BuyDiamons01");
                    }
                    else
                    {
                        BuyIndex = 6;
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(BuyIndex, gameObject, "BuyDiamons");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    BuyDiamons("Positive");
                                }
                            });
                        }
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            // Return sets the click lock first, so input arriving during the exit is ignored.
            // AnimaFinish then destroys the shop and releases the lock.
            case "Return":
                UIManager.isClickButton = true;
                AnimaFinish();
                break;
        }
    }
}
