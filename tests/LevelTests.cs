/*
 * Opens the level-start banner and the cash-out notice with UIMgr.ins.ShowUI on a freshly built
 * scene. It then checks the labels and which tip objects are active. It also checks what the game
 * logged once the window is hidden.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Theory]
    [InlineData(7, false)]
    [InlineData(20, true)]
    public void BannerShowsTheLevelAndStartsIt(int level, bool boss)
    {
        var banner = Window<LevelStartTipsWindow>("LevelStartTips");
        SyGameLevelData.NowLevel = level;
        UIMgr.ins.ShowUI(GameUIType.LevelStartTips, 2);

        Assert.Equal(level.ToString(), banner.LevelTips.text);
        Assert.Equal(boss, banner.BossTips.activeSelf);
        Assert.Equal(!boss, banner.BasicTips.activeSelf);

        banner.HideAni();
        Assert.False(banner.gameObject.activeSelf);
        // The argument 2 passed to ShowUI comes back in the logged start event after HideAni.
        // Level 20's case also expects boss music, and level 7's must not log it.
        Assert.True(Logged("event: LevelTips_Start(2)"));
        Assert.Equal(boss, Logged("music: boss"));
    }

    [Fact]
    public void CashOutNoticeNamesTheHighestCat()
    {
        var notice = Window<Level_CashOutWindow>("Level_CashOut");
        SyGameBasicData.HighestLevel = 12;
        UIMgr.ins.ShowUI(GameUIType.Level_CashOut);

        Assert.Equal("成功解锁12级猫猫", notice.lbTitle.text);
        Assert.Equal("可提现<color=#444444>0.3元</color>", notice.lbTips.text);
        notice.gotoCashoutWindow();
        Assert.False(notice.gameObject.activeSelf);
    }
}
