/*
 * Popup that reports the highest unlocked level from SyGameBasicData together with a fixed 0.3
 * amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_CashOutWindow : BaseUI
{
    public Text lbTitle;
    public Text lbTips;

    protected override void OnShow(object[] param)
    {
        lbTitle.text = "成功解锁" + SyGameBasicData.HighestLevel + "级猫猫";
        // The float 0.3f is concatenated into the string and prints as 0.3.
        lbTips.text = "可提现<color=#444444>"+0.3f+ "元</color>";
    }

    protected override void OnHide()
    {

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
    public void gotoCashoutWindow() {

        Hide();
    }
}
