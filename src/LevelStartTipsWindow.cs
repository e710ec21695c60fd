/*
 * Level-start banner that shows the level number in a normal or boss variant and, when HideAni
 * runs, passes the opening type on through LevelTips_Start and hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStartTipsWindow : BaseUI
{
    public GameObject BasicTips;
    public GameObject BossTips;
    public Text LevelTips;

    int type;
    bool isShowBasicTips;

    public void HideAni()
    {
        GameEventConter.Instance.ExecuteEvent(GMEventType.LevelTips_Start, type);
        Hide();
    }
    protected override void OnShow(object[] param)
    {
        type = int.Parse(param[0].ToString());

        // Every BossZone-th level is a boss level: with BossZone 5, level 10 leaves remainder 0
        // and shows BossTips.
        isShowBasicTips = SyGameLevelData.NowLevel % SyGameLevelData.BossZone != 0;

        BasicTips.SetActive(isShowBasicTips);
        BossTips.SetActive(!isShowBasicTips);

        LevelTips.text = "" + SyGameLevelData.NowLevel;
    }

    protected override void OnHide()
    {
        // The boss music starts only when the banner closes, and only on boss levels.
        if (!isShowBasicTips)
        {
            SoundMgr.ins.PlayBossBGM();
        }
    }
    protected override void OnInit()
    {

    }
    protected override void OnAwake()
    {

    }
    protected override void OnDestroy()
    {
    }
}
