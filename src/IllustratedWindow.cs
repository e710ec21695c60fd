/*
 * Boss bonus screen that shows the bonus cash balance, the daily video count and one
 * bossIllustrateItem per IllustratedList entry. OnInit builds the item list and subscribes
 * ShowRedPack to the Illustarted_Complete event; OnShow records the opening type and refreshes.
 * Watching a video adds experience and refreshes the screen. A completed box raises the red-pack
 * popup, and claiming it calls ComplateCashOut, flies ten effect items to the balance label and
 * refreshes again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IllustratedWindow : BaseUI
{
    public Text lbCashNum;
    public Text lbVideoTips;
    public Transform Contect;

    public GameObject RedPack;
    public Text lbRedPack_CashOut;
    int CompleteBoxID;


    public void PlayVideo()
    {
        // VideoNum is the number of videos left today; it is decremented only inside the video
        // callback, so an unfinished video uses none of them.
        if (SyGameIllustratedData.VideoNum > 0)
        {
            AsMgr.ins.showVideoAd("boss分红", delegate () {
                SyGameIllustratedData.NowExp += SyGameIllustratedData.AddExpNum;
                SyGameIllustratedData.VideoNum--;
                UpdateAllData();
                GameEventConter.Instance.ExecuteEvent(GMEventType.UpdateBottomBox);
            });
        }
        else
        {
            CanvasNewsMgr.ins.showNews("今日次数已用完，请明日再来！");
        }
   
    }

    /// <summary>
    /// Only messages are shown, and the checks run in order: a balance of 0 gets the first message,
    /// 5 gets the second, and only a balance of at least 10 reaches the unLockAllBoss check.
    /// </summary>
    public void CashOut()
    {
        if (SyGameIllustratedData.CashNum <= 0)
        {
            CanvasNewsMgr.ins.showNews("余额不足，观看广告增加余额");
            return;
        }
        if (SyGameIllustratedData.CashNum < 10)
        {
            CanvasNewsMgr.ins.showNews("需达10元可提现");
            return;
        }
        if (SyGameIllustratedData.unLockAllBoss())
        {
            CanvasNewsMgr.ins.showNews("解锁所有首领后可提现");
            return;
        }
        CanvasNewsMgr.ins.showNews("提示申请已提交，请留意微信到账信息");
    }

    /// <summary>
    /// Subscribed to Illustarted_Complete in OnInit; param[0] is the box ID, kept for
    /// ComplateCashOut, and param[1] is the amount, so 1.5 is shown as 1.50元.
    /// </summary>
    public void ShowRedPack(object[] param=null)
    {
        AsMgr.ins.showInterstitialAdWaitTime("Boss分红",0.7f);
        CompleteBoxID = int.Parse(param[0].ToString());
        float num = float.Parse(param[1].ToString());
        float time = 0.1f;
        RedPack.SetActive(true);
        lbRedPack_CashOut.text = num.ToString("0.00")+"元";
        // ScaleFrom grows the popup from zero to its current scale over 0.1 s.
        iTween.ScaleFrom(RedPack, iTween.Hash("scale", Vector3.zero, "time", time, "easetype", iTween.EaseType.easeInBack));
    }

    public void ComplateCashOut()
    {
        RedPack.SetActive(false);
        SyGameIllustratedData.ComplateCashOut(CompleteBoxID);
        SoundMgr.ins.PlaySound("GetCash");
        // Ten effect items fly from the red-pack label to the balance label, spawned 0.01 s apart
        // by the coroutine.
        StartCoroutine(FlyRedPacks(10, lbRedPack_CashOut.transform.position, lbCashNum.transform.position));
        UpdateAllData();

    }

    IEnumerator FlyRedPacks(int num,Vector3 StartPos,Vector3 endPos)
    {
        for (int j = 0; j < num; j++)
        {
            // Each item is loaded from Resources and parented to this window, so the prefab must
            // carry a RedPackeffItem component.
            GameObject item = Instantiate(Resources.Load("Prefab/ItemPrefab/RedPackeffItem")) as GameObject;
            item.transform.SetParent(this.transform);
            item.transform.position = StartPos;
            item.transform.localScale = Vector3.one;
            item.GetComponent<RedPackeffItem>().Mover(StartPos, endPos);

  
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Every child of Contect is refreshed, inactive spares included, so every child must carry
    /// bossIllustrateItem.
    /// </summary>
    void UpdateAllData(object[] param=null)
    {
        lbCashNum.text = SyGameIllustratedData.CashNum.ToString("0.00") + "元";
        lbVideoTips.text = "今日剩余:(" + SyGameIllustratedData.VideoNum + "/" + SyGameIllustratedData.MaxVideoNum + ")";

        int count = Contect.childCount;
        for (int i = 0; i < count; i++)
        {
            Contect.GetChild(i).GetComponent<bossIllustrateItem>().UpdateData();
        }

        GameEventConter.Instance.ExecuteEvent(GMEventType.UpdateBottomBox);
    }
    int type;
    protected override void OnShow(object[] param)
    {
        RedPack.SetActive(false);
        // IllustratedTipsWindow opens this window with 1, and on close btnHide then raises
        // ShowRedPack.
        type = int.Parse(param[0].ToString());
        UpdateAllData();
    }
    public void btnHide() {
        if (type == 1)
        {
            GameEventConter.Instance.ExecuteEvent(GMEventType.ShowRedPack);
        }
        Hide();
    }
    protected override void OnHide()
    {

    }

    protected override void OnInit()
    {
        // Existing children are reused for the first entries and the rest are instantiated.
        // Example: with 3 children and 5 entries, 0–2 are reused and 3 and 4 are created; with 5
        // children and 3 entries, children 3 and 4 are deactivated below.
        int childCount = Contect.childCount;
        int listcount = SyGameIllustratedData.IllustratedList.Count;
        for (int i = 0; i < listcount; i++)
        {
            if (i < childCount)
            {
                Contect.GetChild(i).GetComponent<bossIllustrateItem>().Init(i);
                Contect.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                GameObject itemGo = Instantiate(Resources.Load("Prefab/ItemPrefab/bossIllustrateItem"), Vector3.zero, Quaternion.identity) as GameObject;

                itemGo.transform.SetParent(Contect);
                itemGo.transform.localPosition = Vector3.zero;
                itemGo.transform.localScale = Vector3.one;
                itemGo.GetComponent<bossIllustrateItem>().Init(i);

            }
        }
        for (int i = listcount; i < childCount; i++)
        {
            Contect.GetChild(i).gameObject.SetActive(false);
        }

        GameEventConter.Instance.AddEvent(GMEventType.Illustarted_Complete, ShowRedPack);

    }

    protected override void OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }
}
