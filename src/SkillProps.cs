/*
 * Runs the skill-prop panel. Each frame it copies UIManager.skillNum into the labels, and it turns
 * the Skill01 to Skill05 buttons into purchases. A button stores its prop type and focus on
 * UIManager, then either opens a confirmation dialog or buys directly through PaymentUnityDemo or
 * Payment. In every path the result goes back to UIManager's object, through the message names
 * SkillMessage1 or SkillMessage, or through SkillMessage("Positive") in the Payment lambda. Unlike
 * the shop, this handler does not check UIManager.isClickButton.
 */
using UnityEngine;

public class SkillProps : MonoBehaviour {

    /// <summary>
    /// Label i shows UIManager.skillNum[i], so skillNum needs at least as many entries as this
    /// array.
    /// </summary>
    public UILabel[] skillLabel;

    /// <summary>
    /// Refreshes every frame, so a count changed anywhere on UIManager shows up on the next frame
    /// without an explicit call.
    /// </summary>
    void Update()
    {
        ChangeSkillNum();
    }

    void ChangeSkillNum()
    {
        for (int i1 = 0; i1 < skillLabel.Length; i1++)
        {
            skillLabel[i1].text = UIManager.skillNum[i1].ToString();
        }
    }

    /// <summary>
    /// Each SkillNN case differs only in skillPropType, the dialog text, and the purchase code. The
    /// mapping is Skill01 to type 0 and pack 3, Skill02 to type 1 and pack 4, Skill03 to type 2 and
    /// pack 5, Skill04 to type 3 and pack 6, and Skill05 to type 4 and pack 8. PaymentUnityDemo
    /// gets the pack number and Payment the matching ItemIdEnum.
    /// </summary>
    void ButtonMessage(string name)
    {
        switch (name)
        {
            case "Skill01":
                // Needs UIManager.activateTip to be 0; any other value only shows the "not
                // activated" message.
                if (UIManager.activateTip == 0)
                {
                    // UIFocus and skillPropType are written on UIManager before the dialog or
                    // purchase begins, so they are already set by the time any callback runs.
                    UIManager.UIFocus = "skillProps";
                    UIManager.skillPropType = 0;
                    // SDKAffirm "0" means confirm first: the dialog's callback name is
                    // SkillMessage1, on UIManager's object. Any other value buys immediately, with
                    // SkillMessage as the result method.
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("道具购买", "得强化弱，自爆,5分增值包体.花费2元", UIManager.UIManagerScript.gameObject, "SkillMessage1");
                    }
                    else
                    {
                        // With a build type other than PaymentJoy or Payment, no purchase is
                        // started, but the Debug.Log below still runs.
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(3, UIManager.UIManagerScript.gameObject, "SkillMessage");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            // The callback acts only on success; a failed payment leaves skill
                            // counts unchanged.
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy03, ItemIdEnum.buy03, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    UIManager.UIManagerScript.SkillMessage("Positive");
                                }
                            });
                        }
                        Debug.Log("Skill01");
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
            // Same steps as Skill01, with type 1, pack 4 and ItemIdEnum.buy04.
            case "Skill02":
                if (UIManager.activateTip == 0)
                {
                    UIManager.UIFocus = "skillProps";
                    UIManager.skillPropType = 1;
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("道具购买", "辞\uDAAE\uDD36氿,5分增值包体.花费2元", UIManager.UIManagerScript.gameObject, "SkillMessage1");
                    }
                    else
                    {
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(4, UIManager.UIManagerScript.gameObject, "SkillMessage");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy04, ItemIdEnum.buy04, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    UIManager.UIManagerScript.SkillMessage("Positive");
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
            // Same steps as Skill01, with type 2, pack 5 and ItemIdEnum.buy05.
            case "Skill03":
                if (UIManager.activateTip == 0)
                {
                    UIManager.UIFocus = "skillProps";
                    UIManager.skillPropType = 2;
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("道具购买", "夯华强化巡航,5分增值包体.花费2元", UIManager.UIManagerScript.gameObject, "SkillMessage1");
                    }
                    else
                    {
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(5, UIManager.UIManagerScript.gameObject, "SkillMessage");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy05, ItemIdEnum.buy05, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    UIManager.UIManagerScript.SkillMessage("Positive");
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
            // Same steps as Skill01, with type 3, pack 6 and ItemIdEnum.buy06.
            case "Skill04":
                if (UIManager.activateTip == 0)
                {
                    UIManager.UIFocus = "skillProps";
                    UIManager.skillPropType = 3;
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("道具购买", "", UIManager.UIManagerScript.gameObject, "SkillMessage1");
                    }
                    else
                    {
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(6, UIManager.UIManagerScript.gameObject, "SkillMessage");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy06, ItemIdEnum.buy06, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    UIManager.UIManagerScript.SkillMessage("Positive");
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
            // Skill05 skips pack 7 and uses pack 8 and ItemIdEnum.buy08; its dialog also uses a
            // different title from the other four.
            case "Skill05":
                if (UIManager.activateTip == 0)
                {
                    UIManager.UIFocus = "skillProps";
                    UIManager.skillPropType = 4;
                    if (UIManager.SDKAffirm == "0")
                    {
                        Message.TipDialog("获得羽翼", "羽翼是10秒锁定，+10护盾，+5连续等.花费10元", UIManager.UIManagerScript.gameObject, "SkillMessage1");
                    }
                    else
                    {
                        if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                        {
                            PaymentUnityDemo.Buy(8, UIManager.UIManagerScript.gameObject, "SkillMessage");
                        }
                        else if (UIManager.UIManagerScript.buildType == BuildType.Payment)
                        {
                            Payment.Instance.StartBuyItem(ItemIdEnum.buy08, ItemIdEnum.buy08, 0, (bool payResult) =>
                            {
                                if (payResult)
                                {
                                    UIManager.UIManagerScript.SkillMessage("Positive");
                                }
                            });
                        }
                        Debug.Log("Skill05");
                    }
                }
                else
                {
                    UIManager.SetMessage("游戏未激活,功能未开启", false);
                }
                break;
        }
    }
}
