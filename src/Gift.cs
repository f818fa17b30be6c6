/*
 * Drives the timed coin gift. While UIManager.giftTime is above zero, the wait group and an mm:ss
 * countdown are shown; at zero, the get group replaces them. GetCoins pays the current gift, sets
 * the next wait and reports the next amount, then refreshes the groups through Init.
 */
using UnityEngine;

public class Gift : MonoBehaviour
{
    public GameObject wait;
    public GameObject get;
    public UILabel timeLabel;
    private int m;
    private int s;
    private string ml;
    private string sl;
    private int coins;
    private int coins1;

    void Start()
    {
        Init();
    }
    void Init()
    {
        if (UIManager.giftTime <= 0)
        {
            NGUITools.SetActive(wait, false);
            NGUITools.SetActive(get, true);
        }
        else
        {
            NGUITools.SetActive(wait, true);
            NGUITools.SetActive(get, false);
        }
    }
    void Update()
    {
        if (UIManager.giftTime == 0)
        {
            Init();
        }
        // Minutes wrap at 60 and both parts are zero-padded, so 125 seconds shows as 02:05.
        m = UIManager.giftTime / 60 % 60;
        s = UIManager.giftTime % 60;
        if (m < 10)
            ml = "0" + m;
        else
            ml = m.ToString();
        if (s < 10)
            sl = "0" + s;
        else
            sl = s.ToString();
        timeLabel.text = ml + ":" + sl;
    }
    //领取金币
    void GetCoins()
    {
        // The first three claims pay getGiftCoins by index and take the wait from getGiftTime.
        // After the third claim, the amount announced next is the sum of all three, which is what
        // the later branch pays.
        if (UIManager.getGiftIndex < 3)
        {
            UIManager.giftTime = UIManager.getGiftTime[UIManager.getGiftIndex];
            coins = UIManager.getGiftCoins[UIManager.getGiftIndex];
            UIManager.AddGold(coins);
            UIManager.getGiftIndex++;
            if (UIManager.getGiftIndex == 3)
            {
                coins1 = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
                UIManager.SetMessage("恭喜获得" + coins + "金币,下次可以获得" + coins1 + "金币", false);
            }
            else
            {
                coins1 = UIManager.getGiftCoins[UIManager.getGiftIndex];
                UIManager.SetMessage("恭喜获得" + coins + "金币,下次可以获得" + coins1 + "金币", false);
            }
        }
        else
        {
            // Later claims pay the sum of the three coin values and wait for the sum of the three
            // times, then shift each array left and store the sum last; times of 60, 120 and 180
            // give a 360 wait and become 120, 180 and 360. Once the time sum exceeds 3599, every
            // claim waits 3599 and pays 20000, and the arrays stay unchanged.
            if (UIManager.getGiftTime[0] + UIManager.getGiftTime[1] + UIManager.getGiftTime[2] > 3599)
            {
                UIManager.giftTime = 3599;
                UIManager.AddGold(20000);
                UIManager.SetMessage("恭喜获得20000金币,下次可以获得20000金币", false);
            }
            else
            {
                UIManager.giftTime = UIManager.getGiftTime[0] + UIManager.getGiftTime[1] + UIManager.getGiftTime[2];
                UIManager.getGiftTime[0] = UIManager.getGiftTime[1];
                UIManager.getGiftTime[1] = UIManager.getGiftTime[2];
                UIManager.getGiftTime[2] = UIManager.giftTime;
                coins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
                UIManager.AddGold(coins);
                UIManager.getGiftCoins[0] = UIManager.getGiftCoins[1];
                UIManager.getGiftCoins[1] = UIManager.getGiftCoins[2];
                UIManager.getGiftCoins[2] = coins;
                coins1 = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
                UIManager.SetMessage("恭喜获得" + coins + "金币,下次可以获得" + coins1 + "金币", false);
            }
        }
        Init();
    }
}
