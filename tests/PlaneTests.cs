/*
 * Drives the plane-selection screen end to end through Play commands and checks the results in
 * static game state, saved PlayerPrefs and Debug.Errors. Each test starts from AtPlanes, browses
 * with the arrow buttons, and then buys planes, upgrades, gifts or shop items. The tests flip
 * SdkTestSwitches.Paid to compare a refused billing call with a paid one. Escape handling is
 * checked across the shop, the upgrade panel and the plane screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaneTests
{
    /// <summary>
    /// Reaches the plane screen from a fresh boot: wait out the menu, press button 1, then wait for
    /// the transition. Every test in this class starts from here.
    /// </summary>
    static Play AtPlanes()
    {
        Play p = new Play();
        p.Do("wait 3", "click 1", "wait 5");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        return p;
    }

    /// <summary>
    /// Reads the live attribute record of plane i from the PCManager singleton, so upgrades show up
    /// here at once.
    /// </summary>
    static PC Pc(int i) { return PCManager.PCManagerScript.pc[i]; }

    static bool Playing(string clip) { return UIManager.uiAnimaObj.GetComponent<Animation>().IsPlaying(clip); }

    [Fact]
    public void ArrowsBrowseThePlanesWithTheirClipNameStarsBarsAndPrice()
    {
        Play p = AtPlanes();
        SelectPlane s = SelectPlane.select_plane;
        // Two right presses from plane 0 land on index 2. The wait lets the first clip finish
        // before the second press.
        p.Do("click HintArrowsR", "wait 2", "click HintArrowsR");
        Assert.Equal(2, SelectPlane.curPlane);
        Assert.True(Playing("plane03"));
        // Exactly one of the four name labels is visible, and it is the current plane's.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 4).Where(i => s.planeName[i].gameObject.activeSelf));
        Assert.Equal(4, s.Stars.Count(t => t.gameObject.activeSelf));
        // The bar fill is (att / 2 + 2.5) / 9. For an attribute of 1 that is (0.5 + 2.5) / 9 =
        // 0.3333, compared to 4 decimals.
        Assert.Equal((Pc(2).fireAtt / 2f + 2.5f) / 9f, s.fire[0].fillAmount, 4);
        Assert.Equal((Pc(2).armorAtt / 2f + 2.5f) / 9f, s.armor[0].fillAmount, 4);
        Assert.Equal("40", s.planePrice.text);
        p.Do("wait 2", "click HintArrowsL");
        Assert.Equal(1, SelectPlane.curPlane);
        // Going left plays the mirrored clip, so the clip name carries an R suffix.
        Assert.True(Playing("plane03R"));
        Assert.Equal("45000", s.planePrice.text);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void LockedPlaneUnlocksOnlyWhenTheBalanceAcceptsItsPrice()
    {
        Play p = AtPlanes();
        p.Do("click HintArrowsR", "wait 2");
        UIManager.golds = 45000;                   // the balance must stay above zero: refused, billing unpaid
        p.Do("click Buy", "wait 1");
        // The refused buy leaves plane 1 locked and takes no gold.
        Assert.Equal(0, UIManager.planeUnlock[1]);
        Assert.Equal(45000, UIManager.golds);
        UIManager.golds = 45001;
        p.Do("click Buy", "wait 1");
        Assert.Equal(1, UIManager.planeUnlock[1]);
        // 45001 − 45000 leaves 1 gold. The unlock is written to PlayerPrefs under the plane's
        // index.
        Assert.Equal(1, UIManager.golds);
        Assert.Equal(1, PlayerPrefs.GetInt("planeUnlock1"));

        UIManager.Diamonds = 41;                   // Confirm on a locked plane buys it and goes on
        // Plane 2 costs 40, as its price label showed. Confirm both pays and moves on to level
        // selection.
        p.Do("click HintArrowsR", "wait 2", "click Confirm", "wait 2");
        Assert.Equal(UIManager.UISTATE.SelectLevels, p.State);
        Assert.Equal(1, UIManager.planeUnlock[2]);
        // 41 − 40 = 1 diamond left, and plane 2 becomes the current PC.
        Assert.Equal(1, UIManager.Diamonds);
        Assert.Equal(2, PCManager.PCManagerScript.currentPC);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void PurchaseOnlyPlaneUnlocksOnlyWhenBillingIsPaid()
    {
        Play p = AtPlanes();
        // Three right presses reach plane 3, which the title treats as purchase-only.
        p.Do("click HintArrowsR", "wait 2", "click HintArrowsR", "wait 2", "click HintArrowsR", "wait 2");
        UIManager.golds = UIManager.Diamonds = 1000000;
        p.Do("click Buy", "wait 1");
        // Even a huge gold and diamond balance does not unlock it while billing is unpaid.
        Assert.Equal(0, UIManager.planeUnlock[3]);
        SdkTestSwitches.Paid = true;
        p.Do("click Buy", "wait 1");
        Assert.Equal(1, UIManager.planeUnlock[3]);
        Assert.Equal(1, PlayerPrefs.GetInt("planeUnlock3"));
        // The paid unlock leaves the gold untouched.
        Assert.Equal(1000000, UIManager.golds);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void UpgradesRaiseAttributesWhileTheBalanceAllowsAndPowerfulUpgradeNeedsPayment()
    {
        Play p = AtPlanes();
        // On an owned plane, Buy opens the attribute upgrade panel instead of a purchase.
        p.Do("click Buy", "wait 1");
        Assert.Equal("UpAtt", UIManager.UIFocus);
        UIManager.golds = 5000;                    // plane 1's first upgrade: attUpCoins[4] = 3000 gold
        p.Do("click UpCommon1", "wait 1");
        Assert.Equal(new[] { 1, 2, 1 }, new[] { Pc(0).fireAtt, Pc(0).dodgeAtt, Pc(0).armorAtt });
        // 5000 − 3000 = 2000 gold after the first common upgrade.
        Assert.Equal(2000, UIManager.golds);
        p.Do("click UpCommon1", "wait 1", "click PowerfulUpgrade", "wait 1");   // 6000 refused, billing unpaid
        Assert.Equal(new[] { 1, 2, 1 }, new[] { Pc(0).fireAtt, Pc(0).dodgeAtt, Pc(0).armorAtt });
        Assert.Equal(2000, UIManager.golds);
        SdkTestSwitches.Paid = true;
        p.Do("click PowerfulUpgrade", "wait 1");
        // The paid powerful upgrade adds 4 to each attribute: 1, 2, 1 become 5, 6, 5. The new fire
        // value is saved as fireAtt0.
        Assert.Equal(new[] { 5, 6, 5 }, new[] { Pc(0).fireAtt, Pc(0).dodgeAtt, Pc(0).armorAtt });
        Assert.Equal(5, PlayerPrefs.GetInt("fireAtt0"));
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void GiftAndVipOffersGrantOnlyWhenBillingIsPaid()
    {
        Play p = AtPlanes();
        SelectPlane s = SelectPlane.select_plane;
        int skills = UIManager.skillNum[0];
        // Opens VIP, tries Get, closes, then opens the new-hand gift and tries to buy it. Billing
        // is unpaid throughout.
        p.Do("click VIP", "click Get", "click exit", "click NewHandGift", "click BuyGift", "wait 1");
        Assert.Equal(0, UIManager.planeUnlock[1]);
        Assert.Equal(0, UIManager.golds);
        Assert.Equal(skills, UIManager.skillNum[0]);
        // The gift panel stays open after the refused purchase.
        Assert.True(s.NewHandGiftPlaneObj.activeSelf);
        SdkTestSwitches.Paid = true;
        p.Do("click BuyGift", "wait 1");
        Assert.Equal(1, UIManager.planeUnlock[1]);
        // The paid gift unlocks plane 1 and adds 3 to skill 0, and its panel closes.
        Assert.Equal(skills + 3, UIManager.skillNum[0]);
        Assert.False(s.NewHandGiftPlaneObj.activeSelf);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void ShopGrantsDiamondsOrGoldOnlyWhenPaidAndSaves()
    {
        Play p = AtPlanes();
        p.Do("click Coins", "wait 1");
        Assert.Equal(UIManager.UISTATE.GameShop, p.State);
        p.Do("click buy06", "wait 1");
        Assert.Equal(0, UIManager.golds);
        SdkTestSwitches.Paid = true;
        // No wait follows, so the golds and the message text are read in the same step as the
        // purchase.
        p.Do("click buy06");
        UILabel message = UIManager.MessagePanelObjStatic.GetComponent<KV_MessagePanel>().MessageLable;
        Assert.Equal(100000, UIManager.golds);
        Assert.StartsWith("Congratulations on the achievement of recharge", message.text);
        Assert.Equal(100000, PlayerPrefs.GetInt("golds"));
        // buy01 grants 30 diamonds and replaces the earlier recharge message with its own text.
        p.Do("wait 3", "click buy01");
        Assert.Equal(30, UIManager.Diamonds);
        Assert.Equal("Pay succeeds", message.text);
        Assert.Equal(30, PlayerPrefs.GetInt("Diamonds"));
        p.Do("click Return", "wait 1");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        Assert.Empty(Debug.Errors);
    }

    [Fact]
    public void EscapeLeavesTheShopThenTheUpgradePanelThenThePlaneScreen()
    {
        Play p = AtPlanes();
        // Pay opens the shop. Escape plus 3 s of transition brings the plane screen back.
        p.Do("click Pay", "wait 1", "key Escape", "wait 3");
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        // Escape from the upgrade panel only moves focus back to the plane screen. The UI state
        // does not change.
        p.Do("click Buy", "wait 1", "key Escape", "wait 1");
        Assert.Equal("selectPlane", UIManager.UIFocus);
        Assert.Equal(UIManager.UISTATE.SelectPlane, p.State);
        // A second Escape leaves the plane screen for the main menu.
        p.Do("key Escape", "wait 3");
        Assert.Equal(UIManager.UISTATE.MainMenu, p.State);
        Assert.Empty(Debug.Errors);
    }
}
