using System;
using UnityEngine.UI;

/// <summary>
/// Shows what a reward popup just paid; param[0] is the amount, param[1] the CostType. The coin
/// types are credited here, since GetCostWindow.ShowCost leaves that to this window.
/// </summary>
public class RewardBoxWindow : BaseUI
{
    // The types GetCostWindow.ShowRewardTips shows as coins.
    static readonly CostType[] coinTypes = { CostType.miniGoldZone, CostType.middleGoldZone, CostType.bigGoldZone, CostType.TurnTable_Gold, CostType.OffLine, CostType.LevelUp };

    public Text lbNum;
    public Text lbReward;

    protected override void OnShow(object[] param)
    {
        if (Array.IndexOf(coinTypes, (CostType)param[1]) >= 0)
        {
            NumberClass num = NumberClass.Parse(param[0].ToString());
            SyGameBasicData.GoldNum += num;
            lbNum.text = num.ToString();
            lbReward.text = "金币";
        }
        else
        {
            lbNum.text = float.Parse(param[0].ToString()).ToString();
            lbReward.text = "红包币";
        }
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
}
