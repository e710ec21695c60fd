/*
 * Opens GetCostWindow with ShowUI, passing an amount string, a CostType and sometimes extra
 * arguments. Each test then claims with ShowCost or closes with btnHide. It checks labels,
 * sprites, the wallet, gold, mission and counter data, the logged ad and sound lines, the board's
 * children and whether RewardBox follows. Time.Pass moves the clock forward for the delayed close
 * buttons. Every test starts from the values SceneTest restores, so counts such as CloseNum and
 * WalletNum begin there.
 */
using UnityEngine;
using Xunit;

public class RewardPopupTests : SceneTest
{
    /// <summary>
    /// These are properties, not fields, so each access looks the window up again through
    /// Program.Window and sees the state left by the last ShowUI or ShowCost.
    /// </summary>
    GetCostWindow popup => Window<GetCostWindow>("GetCost");
    RewardBoxWindow box => Window<RewardBoxWindow>("RewardBox");

    [Fact]
    public void CashRewardShowsTheAdButtonAndTheCloseButtonsThreeSecondsLater()
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "2.5", CostType.lihongBao);

        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("2.5", popup.lbCashNum.text);
        Assert.Equal("红包币", popup.lbReward.text);
        Assert.Equal("iconSprite1", popup.imgRewardIcon.sprite.name);
        Assert.Equal("RedPackTipsSprite3", popup.RedPackTips.sprite.name);
        Assert.True(popup.adImg.activeSelf && popup.BasicTopTips.activeSelf);
        Assert.False(popup.BasicImg.activeSelf || popup.passTopTips.activeSelf);
        Assert.True(Logged("sound: eject_reward"));
        Assert.Equal(260, popup.openBG.transform.localPosition.y);

        // The header starts at y 260 and reaches 310 by 2.9 s while both close buttons stay
        // hidden. The remaining 0.1 s makes 3 s in total, and both buttons then appear.
        Time.Pass(2.9f);
        Assert.False(popup.btnClose.activeSelf || popup.btnClose1.activeSelf);
        Assert.Equal(310, popup.openBG.transform.localPosition.y);
        Time.Pass(0.1f);
        Assert.True(popup.btnClose.activeSelf && popup.btnClose1.activeSelf);
    }

    [Fact]
    public void CoinRewardShowsUnitsAndThePlainButtonAndCancelsAPendingClose()
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "2.5", CostType.lihongBao);
        // The coin popup replaces the cash popup before its 3 s delay ends. After Time.Pass(3),
        // btnClose must still be hidden, so the first show's delayed reveal no longer takes
        // effect.
        UIMgr.ins.ShowUI(GameUIType.GetCost, "1500", CostType.miniGoldZone);
        Time.Pass(3);

        Assert.Equal("1.50K", popup.lbCashNum.text);
        Assert.Equal("金币", popup.lbReward.text);
        Assert.Equal("iconSprite0", popup.imgRewardIcon.sprite.name);
        Assert.True(popup.BasicImg.activeSelf);
        Assert.False(popup.adImg.activeSelf || popup.btnClose.activeSelf);
    }

    [Theory]
    [InlineData(CostType.BigLevel, "RedPackTipsSprite0", true)]
    [InlineData(CostType.MiniLevel, "RedPackTipsSprite1", true)]
    [InlineData(CostType.heCheng, "RedPackTipsSprite2", false)]
    public void HeaderFollowsTheRewardType(CostType type, string sprite, bool levelHeader)
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "1", type);

        Assert.Equal(sprite, popup.RedPackTips.sprite.name);
        Assert.Equal(levelHeader, popup.passTopTips.activeSelf);
        Assert.Equal(!levelHeader, popup.BasicTopTips.activeSelf);
    }

    [Fact]
    public void ClaimingAVideoRewardPaysOnceTheAdIsWatched()
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "2.5", CostType.lihongBao);
        // lihongBao pays only after the video ad is logged. The wallet then holds 2.5, HongbaoNum
        // is 9, the mission count is 1 and waitHongbaoTime is 300. The popup gives way to a
        // RewardBox showing 2.5, and gold stays 0.
        popup.ShowCost();

        Assert.True(Logged("video ad: 领红包"));
        Assert.Equal(2.5f, syGameWalletData.WalletNum);
        Assert.Equal(9, SyGameGetCostData.HongbaoNum);
        Assert.Equal(1, SyGameMissonData.MissonNum["领红包"]);
        Assert.Equal(300, SyGameOfflineData.waitHongbaoTime);
        Assert.True(Logged("event: UpdateBottomBox()"));
        Assert.False(popup.gameObject.activeSelf);
        Assert.True(box.gameObject.activeSelf);
        Assert.Equal("2.5", box.lbNum.text);
        Assert.Equal("0", SyGameBasicData.GoldNum.ToString());
    }

    [Fact]
    public void DirectRewardsPayWithoutAnAd()
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "0.5", CostType.NewPlayer);
        popup.ShowCost();

        // NewPlayer pays straight away, so no logged line may contain "ad:", and the payment
        // becomes the first wallet record.
        Assert.Empty(Debug.Logged.FindAll(l => l.Contains("ad:")));
        Assert.Equal("新人红包", syGameWalletData.WalletRecord[0].Key);
        Assert.Equal(0.5f, syGameWalletData.WalletNum);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void RewardsWithoutThePayingBranchOrTheAdManagerStayUnpaid()
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "1", CostType.rewardZone);
        // rewardZone has no paying branch, so the popup stays open. After the AsMgr object is
        // destroyed, even NewPlayer stays unpaid and the wallet remains 0.
        popup.ShowCost();
        Assert.True(popup.gameObject.activeSelf);

        Object.Destroy(AsMgr.ins.gameObject);
        UIMgr.ins.ShowUI(GameUIType.GetCost, "1", CostType.NewPlayer);
        popup.ShowCost();

        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(0, syGameWalletData.WalletNum);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void BoardRewardTakesTheBoxOffAndWaitsForAVideoOnlyForBoardTypeOne(int boardType, bool video)
    {
        // Board type 1 hides BasicImg and claims through a video ad, while type 0 pays directly.
        // In both cases the wallet ends at 0.3, board child 2 ends empty and board child 1 has one
        // child.
        SyGameGetCostData.GetQiPanType = boardType;
        UIMgr.ins.ShowUI(GameUIType.GetCost, "0.3", CostType.qiPang, 2);
        Assert.Equal(!video, popup.BasicImg.activeSelf);
        popup.ShowCost();

        Assert.Equal(video, Logged("video ad: 棋盘红包"));
        Assert.Equal(0.3f, syGameWalletData.WalletNum);
        Assert.Equal(0, SynthesisMgr.ins.transform.GetChild(2).childCount);
        Assert.Equal(1, SynthesisMgr.ins.transform.GetChild(1).childCount);
    }

    [Fact]
    public void BoardBoxWaitingForAnAdStaysWhileNoAdIsWatched()
    {
        // With CloseNum at 0 and watchedToEnd false, claiming and then closing logs both a video
        // and a full-screen ad. Nothing is paid, and board child 2 keeps its one child.
        SyGameGetCostData.GetQiPanType = 1;
        SyGameGetCostData.CloseNum = 0;
        AsMgr.ins.watchedToEnd = false;
        UIMgr.ins.ShowUI(GameUIType.GetCost, "0.3", CostType.qiPang, 2);
        popup.ShowCost();
        popup.btnHide();

        Assert.True(Logged("video ad: 棋盘红包") && Logged("full-screen ad: 棋盘红包"));
        Assert.Equal(0, syGameWalletData.WalletNum);
        Assert.Equal(1, SynthesisMgr.ins.transform.GetChild(2).childCount);
    }

    [Fact]
    public void ClaimingTheOfflineRewardPaysCoinsAfterAVideo()
    {
        UIMgr.ins.ShowUI(GameUIType.GetCost, "1500", CostType.OffLine);
        popup.ShowCost();

        Assert.True(Logged("video ad: 离线奖励"));
        Assert.Equal("1.50K", SyGameBasicData.GoldNum.ToString());
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void ClosingAnAdRewardCountsDownToAPayingFullScreenAd()
    {
        // The first two closes pay nothing. The third logs a full-screen ad that pays 1 and
        // completes "daily", leaving Max_close_red_fullscreen and CloseNum at 2 with the RewardBox
        // shown.
        for (int i = 0; i < 2; i++)
        {
            UIMgr.ins.ShowUI(GameUIType.GetCost, "1", CostType.misson, "daily");
            popup.btnHide();
            Assert.False(popup.gameObject.activeSelf);
        }
        Assert.Equal(0, syGameWalletData.WalletNum);

        UIMgr.ins.ShowUI(GameUIType.GetCost, "1", CostType.misson, "daily");
        popup.btnHide();

        Assert.True(Logged("full-screen ad: 任务奖励"));
        Assert.Equal(1, syGameWalletData.WalletNum);
        Assert.Contains("daily", SyGameMissonData.CompleteMisson);
        Assert.Equal(2, SyGameGetCostData.Max_close_red_fullscreen);
        Assert.Equal(2, SyGameGetCostData.CloseNum);
        Assert.True(box.gameObject.activeSelf);
    }

    [Fact]
    public void ClosingAPlainOrALevelRewardOnlyHides()
    {
        // Closing LevelUp leaves CloseNum at 2 and plays the close sound. Closing BigLevel after
        // it leaves CloseNum at 1 and raises ShowRedPack, with no RewardBox.
        UIMgr.ins.ShowUI(GameUIType.GetCost, "1", CostType.LevelUp);
        popup.btnHide();
        Assert.Equal(2, SyGameGetCostData.CloseNum);
        Assert.True(Logged("sound: close"));

        UIMgr.ins.ShowUI(GameUIType.GetCost, "1", CostType.BigLevel);
        popup.btnHide();
        Assert.Equal(1, SyGameGetCostData.CloseNum);
        Assert.True(Logged("event: ShowRedPack()"));
        Assert.False(popup.gameObject.activeSelf || box.gameObject.activeSelf);
    }

    [Fact]
    public void RewardBoxCreditsCoinRewards()
    {
        for (int i = 0; i < 2; i++)
        {
            // Each claim adds 1500 gold, for 3.00K in total, while the box shows one claim's 1.50K
            // and the wallet stays 0.
            UIMgr.ins.ShowUI(GameUIType.GetCost, "1500", CostType.miniGoldZone);
            popup.ShowCost();
        }

        Assert.Equal("1.50K", box.lbNum.text);
        Assert.Equal("金币", box.lbReward.text);
        Assert.Equal("3.00K", SyGameBasicData.GoldNum.ToString());
        Assert.Equal(0, syGameWalletData.WalletNum);
    }

    [Theory]
    [InlineData("999.9", "999")]
    [InlineData("1000", "1.00K")]
    [InlineData("2500000", "2.50M")]
    [InlineData("3000000000", "3.00B")]
    [InlineData("4000000000000000", "4000.00T")]
    public void CoinsAreShownShortWithAUnit(string amount, string shown)
    {
        // Below 1000 the fraction is dropped, so 999.9 shows 999. Larger values show two decimals
        // with K, M, B or T, and 4000000000000000 stays in T as 4000.00T.
        Assert.Equal(shown, NumberClass.Parse(amount).ToString());
    }
}
