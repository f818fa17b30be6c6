/*
 * Handles the gift-pack prompt for the GameRun-tagged object. "close" sends that object
 * SkillMessage1 with "Negative", and "buy" sets skillPropType to 4 and starts a purchase whose
 * result goes back to that object.
 */
using UnityEngine;

public class GiftTip : MonoBehaviour
{
    void ButtonMessage(string name)
    {
        if (UIManager.isClickButton)
            return;
        GameObject run = GameObject.FindGameObjectWithTag("GameRunTag");
        switch (name)
        {
            case "close":
                run.SendMessage("SkillMessage1", "Negative");
                Destroy(gameObject);
                break;
            case "buy":
                UIManager.skillPropType = 4;
                // Destroy is deferred to the end of the frame, so the purchase routing below still
                // runs. Only the PaymentWall path calls SkillMessage, and only on success.
                Destroy(gameObject);
                if (UIManager.SDKAffirm == "0")
                {
                    Message.TipDialog("游戏道具", "礼包包含10发导弹数量+10颗炸弹+5个生命.花费10元", run, "SkillMessage1");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.PaymentJoy)
                {
                    PaymentUnityDemo.Buy(8, run, "SkillMessage");
                }
                else if (UIManager.UIManagerScript.buildType == BuildType.PaymentWall)
                {
                    Payment.Instance.StartBuyItem(ItemIdEnum.buy08, ItemIdEnum.buy08, 0, (payResult) =>
                    {
                        if (payResult)
                        {
                            run.GetComponent<GameRun>().SkillMessage("Positive");
                        }
                    });
                }
                break;
        }
    }
}
