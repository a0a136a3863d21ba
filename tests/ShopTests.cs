/*
 * Tests the shop and reward flows. Diamond purchases pay only once IAPManager completes them, and
 * the ad diamond pays only with a rewarded ad. Daily level buttons appear, and pay on a camera-ray
 * click, only once the previous level is done. A game cell click only vibrates, and TapTap hides
 * targets when the flag is set before its first frame.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;
using Xunit;

public class ShopTests
{
    static double Diamonds()
    {
        // The saved total is read only after Reload.
        Host.Reload();
        return EncryptionManager.GetDouble("zuanShi", 0);
    }

    [Fact]
    public void PurchasesPayOnlyWhenCompletedAndAdsOnlyWhenRewarded()
    {
        Host.Boot();
        var shop = Host.Add<IAPController>("Shop");
        shop.Restore();
        // Nothing is paid until the purchase completes; BuyZuanshi1 adds 100, then BuyZuanshi2
        // adds 500, for 600.
        shop.BuyZuanshi1();
        Assert.Equal(0, Diamonds());
        IAPManager.Instance.CompletePurchaseForTest();
        Assert.Equal(100, Diamonds());
        shop.BuyZuanshi2();
        IAPManager.Instance.CompletePurchaseForTest();
        Assert.Equal(600, Diamonds());
        // RemoveId hides the ad buttons only once its purchase completes.
        shop.RemoveId();
        Assert.True(Utils.AdButtonIsShow());
        IAPManager.Instance.CompletePurchaseForTest();
        Assert.False(Utils.AdButtonIsShow());

        // Without a reward the ad diamond pays nothing; with one it adds 5 and shows "5" in the
        // Hint panel.
        shop.BuyZuanshi0();
        Assert.Equal(600, Diamonds());
        ADManager.Instance.rewardForTest = true;
        shop.BuyZuanshi0();
        Assert.Equal(605, Diamonds());
        Assert.Equal("5", Host.Panel("Hint").GetComponent<UnityEngine.UI.Text>().text);
    }

    static NewDayButton DayButton(int level)
    {
        var button = Host.Add<SpriteRenderer>("Day" + level).gameObject.AddComponent<NewDayButton>();
        button.levelNum = level;
        button.sprite = button.GetComponent<SpriteRenderer>();
        // The child BoxCollider with OnClickStartGame is what the mouse ray hits.
        var click = Host.Add<BoxCollider>("Click", button.transform);
        click.gameObject.AddComponent<OnClickStartGame>();
        return button;
    }

    [Fact]
    public void DailyLevelRewardPaysOnceThePreviousLevelIsDone()
    {
        Host.Boot();
        // Click handling needs a camera tagged MainCamera.
        Host.Add<Camera>("Camera").tag = "MainCamera";
        var first = DayButton(1);
        var third = DayButton(3);
        third.transform.position = new Vector3(1, 1, 0);
        Host.Step();
        Assert.True(first.gameObject.activeSelf);
        Assert.False(third.gameObject.activeSelf);
        var reward = DataManager.Instance.getData("WinLevelReward");
        // Marking level2 in WinLevelReward shows the level 3 button at once.
        reward.SetNumberValue("level2", 1);
        Assert.True(third.gameObject.activeSelf);

        // A press elsewhere hits neither button.
        Input.mousePosition = new Vector3(1000, 100, 0);
        Host.Press(KeyCode.Mouse0);
        Assert.Empty(Host.Shown());

        // Over level 3's button: 1 world unit is 1080 / (2 * 5 * 0.5625) = 192 pixels.
        Input.mousePosition = new Vector3(540 + 192, 960 + 192, 0);
        Host.Press(KeyCode.Mouse0);
        Assert.Equal("Complete the level before level 3 first", Host.Panel("Hint").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(0, Diamonds());

        // With level2 saved as done, the claim records level3, hides the button, pays 25 diamonds
        // and uses up today's WinLevelReward3.
        EncryptionManager.SetDouble("level2", 1);
        Host.Press(KeyCode.Mouse0);
        Assert.Equal(1, reward.GetNumberValue("level3"));
        Assert.False(third.gameObject.activeSelf);
        Assert.Equal(25, Diamonds());
        Assert.False(Utils.IsNewDay("WinLevelReward3"));

        // Level 1 is claimed on a new day and hides too.
        EncryptionManager.SetDouble("level0", 1);
        // The screen centre (540, 960) lands on the level 1 button at the origin.
        Input.mousePosition = new Vector3(540, 960, 0);
        Host.Press(KeyCode.Mouse0);
        Assert.False(first.gameObject.activeSelf);
    }

    [Fact]
    public void GameCellClickOnlyVibrates()
    {
        Host.Boot();
        Host.Add<Camera>("Camera").tag = "MainCamera";
        // The centre press hits this origin cell; it only triggers a Selection haptic and opens no
        // panel.
        Host.Add<BoxCollider>("Cell").gameObject.AddComponent<OnClickGameCell>();
        Input.mousePosition = new Vector3(540, 960, 0);
        Host.Press(KeyCode.Mouse0);
        Assert.Equal(HapticTypes.Selection, VibrateManager.Instance.lastVibration);
        Assert.Empty(Host.Shown());
    }

    [Fact]
    public void TapTapBuildHidesItsTargets()
    {
        Host.Boot();
        var kept = Host.Add<TapTap>("Kept");
        kept.targets.Add(new GameObject("ad").transform);
        Host.Step();
        // The flag is set after Kept's first frame but before Hiding's, so only Hiding's target is
        // hidden.
        IAPManager.Instance.isTapTap = true;
        var hiding = Host.Add<TapTap>("Hiding");
        hiding.targets.Add(new GameObject("ad").transform);
        Host.Step();
        Assert.True(kept.targets[0].gameObject.activeSelf);
        Assert.False(hiding.targets[0].gameObject.activeSelf);
    }
}
