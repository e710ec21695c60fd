using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One boss of the collection: its picture, cash and how far its dividend is.
/// </summary>
public class bossIllustrateItem : MonoBehaviour
{
    public Image ImgBoss;
    public Text lbCashNum;
    public Text lbState;

    int id;

    public void Init(int i)
    {
        id = i;
        ImgBoss.sprite = Resources.Load("BossPng/" + i, typeof(Sprite)) as Sprite;
        UpdateData();
    }

    /// <summary>
    /// Shows the boss's state; a completed dividend of a locked boss raises Illustarted_Complete
    /// with (id, cash) so the collection pops its red pack.
    /// </summary>
    public void UpdateData()
    {
        IllustratedData data = SyGameIllustratedData.IllustratedList[id];
        lbCashNum.text = data.cash.ToString("0.00") + "元";
        if (data.isUnLock)
        {
            lbState.text = "已领取";
        }
        else if (SyGameIllustratedData.NowExp >= data.exp)
        {
            lbState.text = "可领取";
            GameEventConter.Instance.ExecuteEvent(GMEventType.Illustarted_Complete, id, data.cash);
        }
        else
        {
            lbState.text = SyGameIllustratedData.NowExp + "/" + data.exp;
        }
    }
}
