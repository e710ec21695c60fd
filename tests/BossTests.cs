/*
 * Plays the boss collection through the built scene: each test opens a window through UIMgr,
 * presses buttons by calling public methods, and checks labels, SyGameIllustratedData fields and
 * logged event lines. Boss thresholds are 20, 40, 70 and 100 exp, and each video adds 10.
 */
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    IllustratedWindow collection => Window<IllustratedWindow>("Illustrated");

    void PlayVideos(int count)
    {
        for (int i = 0; i < count; i++)
            collection.PlayVideo();
    }

    [Theory]
    [InlineData(9, "BossPng/0")]
    [InlineData(10, "BossPng/1")]
    [InlineData(25, "BossPng/2")]
    public void PromptShowsTheLevelsBossAndOpensTheCollection(int level, string sprite)
    {
        var prompt = Window<IllustratedTipsWindow>("IllustratedTips");
        SyGameLevelData.NowLevel = level;
        UIMgr.ins.ShowUI(GameUIType.IllustratedTips);

        Assert.Equal(sprite, prompt.ImgBoss.sprite.name);
        // 12 is the cash of all four still-locked bosses: 2 + 3 + 5 + 2.
        Assert.Equal("有<color=#B7E936>12</color>元未领取", prompt.cashNum.text);

        prompt.OpenIllustratedWindow();
        Assert.False(prompt.gameObject.activeSelf);
        Assert.True(collection.gameObject.activeSelf);
        // ShowRedPack is expected when the collection closes, not when it opens.
        Assert.False(Logged("event: ShowRedPack()"));
        collection.btnHide();
        Assert.True(Logged("event: ShowRedPack()"));
    }

    [Fact]
    public void ClosingThePromptRaisesShowRedPack()
    {
        UIMgr.ins.ShowUI(GameUIType.IllustratedTips);
        Window<IllustratedTipsWindow>("IllustratedTips").btnHide();

        Assert.True(Logged("event: ShowRedPack()"));
    }

    [Fact]
    public void VideosCompleteABossWhoseRedPackPaysIntoTheBalance()
    {
        UIMgr.ins.ShowUI(GameUIType.Illustrated, 0);
        Assert.Equal(4, collection.Contect.childCount);
        // VideoNum and MaxVideoNum both start at 10.
        Assert.Equal("今日剩余:(10/10)", collection.lbVideoTips.text);
        var item = collection.Contect.GetChild(1).GetComponent<bossIllustrateItem>();
        Assert.Equal("BossPng/1", item.ImgBoss.sprite.name);
        Assert.Equal("3.00元", item.lbCashNum.text);

        PlayVideos(1);
        Assert.False(collection.RedPack.activeSelf);
        // Two videos bring NowExp to 20, boss 0's threshold, so it completes with id 0 and cash 2,
        // while boss 1 shows 20/40.
        PlayVideos(1);
        Assert.True(Logged("event: Illustarted_Complete(0, 2)"));
        Assert.True(collection.RedPack.activeSelf);
        Assert.Equal("2.00元", collection.lbRedPack_CashOut.text);
        Assert.Equal("20/40", item.lbState.text);

        collection.ComplateCashOut();
        Assert.False(collection.RedPack.activeSelf);
        Assert.Equal(2, SyGameIllustratedData.CashNum);
        Assert.Equal("2.00元", collection.lbCashNum.text);
        // Claiming adds one child to the window, gone once a second of game time passes.
        Assert.Equal(6, collection.transform.childCount);
        Time.Pass(1);
        Assert.Equal(5, collection.transform.childCount);

        collection.btnHide();
        // After a claim, closing the collection raises no ShowRedPack.
        Assert.False(Logged("event: ShowRedPack()"));
    }

    [Fact]
    public void AClaimedBossPaysOnlyOnce()
    {
        UIMgr.ins.ShowUI(GameUIType.Illustrated, 0);
        PlayVideos(2);
        collection.ComplateCashOut();
        // Cleared so only events from the next video count.
        Debug.Logged.Clear();
        PlayVideos(1);

        Assert.False(Logged("event: Illustarted_Complete(0, 2)"));
        Assert.False(collection.RedPack.activeSelf);
        Assert.Equal(2, SyGameIllustratedData.CashNum);
    }

    [Fact]
    public void VideosStopAtTheDailyLimit()
    {
        SyGameIllustratedData.VideoNum = 1;
        UIMgr.ins.ShowUI(GameUIType.Illustrated, 0);
        // With one video left, the second call adds no exp, so NowExp stays at 10.
        PlayVideos(2);

        Assert.Equal(10, SyGameIllustratedData.NowExp);
        Assert.Equal(0, SyGameIllustratedData.VideoNum);
        Assert.Equal("今日次数已用完，请明日再来！", CanvasNewsMgr.ins.lbNews.text);
    }

    [Fact]
    public void CashOutRefusesInOrderUntilEveryBossIsClaimed()
    {
        UIMgr.ins.ShowUI(GameUIType.Illustrated, 0);
        void CashOut(string news)
        {
            collection.CashOut();
            Assert.Equal(news, CanvasNewsMgr.ins.lbNews.text);
        }

        // The refusals come in order: no cash yet; 2 claimed, short of 10; seven videos (70 exp)
        // let bosses 1 and 2 be claimed for 10 in all, but boss 3 is still locked; three more
        // reach 100 and its claim makes 12.
        CashOut("余额不足，观看广告增加余额");
        PlayVideos(2);
        collection.ComplateCashOut();
        CashOut("需达10元可提现");
        PlayVideos(5);
        collection.ComplateCashOut();
        collection.ComplateCashOut();
        CashOut("解锁所有首领后可提现");
        PlayVideos(3);
        collection.ComplateCashOut();
        CashOut("提示申请已提交，请留意微信到账信息");
        Assert.Equal(12, SyGameIllustratedData.CashNum);
    }
}
