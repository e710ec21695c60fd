/*
 * Shows a reward popup for one CostType and pays the reward out when the player claims it. OnShow
 * takes the amount, the CostType and, for qiPang or misson, a box ID or mission name, and stores
 * them in fields. It then animates the panel and calls ShowRewardTips to choose the label, icon,
 * ad badge and top tips for that type. ShowCost is the claim path: depending on the type, it
 * credits the wallet and opens the RewardBox window either directly or only inside a
 * rewarded-video callback. btnHide is the small close path; for video-backed types it goes through
 * ClosetoWindowReward, which uses a shared close counter to sometimes show a full-screen ad before
 * closing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetCostWindow : BaseUI
{
    // 顶部提示
    public GameObject passTopTips;
    public GameObject BasicTopTips;
    /// <summary>
    /// OnShow hides this box first, and ShowTopBox2 turns it back on, so it is always visible after
    /// the window opens.
    /// </summary>
    public GameObject TopBox2;

    public GameObject openBG;
    public Text lbCashNum;
    public GameObject btnClose;
    public GameObject btnClose1;
    public Image imgRewardIcon;
    public GameObject adImg;
    public GameObject BasicImg;
    /// <summary>
    /// ShowRewardTips reads only index 0 (coin types) and index 1 (all other types), so the list
    /// needs at least two sprites.
    /// </summary>
    public List<Sprite> iconSprite = new List<Sprite>();
    public Text lbReward;

    /// <summary>
    /// ShowRewardTips reads indices 0 to 3: 0 for BigLevel, 1 for MiniLevel, 2 for heCheng and 3
    /// for every other type, so four sprites are required.
    /// </summary>
    public List<Sprite> RedPackTipsSprite = new List<Sprite>();
    public Image RedPackTips;

    /// <summary>
    /// Amount taken from param[0] and kept as an object; it is parsed again on each use, so a value
    /// that is not numeric throws at the first NumberClass.Parse or float.Parse that reaches it.
    /// </summary>
    object cashNum = 0;
    CostType rewardType;
    /// <summary>
    /// Set only when rewardType is qiPang and read only in qiPang branches; for other types it
    /// keeps the value from an earlier show.
    /// </summary>
    int SyntherisBoxID;
    /// <summary>
    /// Set only for misson and read only by the misson branches; other types leave the previous
    /// mission name in place.
    /// </summary>
    string missonName = "";

    /// <summary>
    /// Places openBG at local y 260 and, after a 0.5 s delay, moves it to local y 310 over 0.2 s
    /// with an overshooting ease; because islocal is set, both positions are relative to the
    /// parent.
    /// </summary>
    public void ShowTopBox2()
    {
        TopBox2.SetActive(true);
        Vector3 PopPos = Vector3.zero; PopPos.y = 260;
        openBG.transform.localPosition = PopPos;
        Vector3 v = Vector3.zero;
        v.y = 310;
        iTween.MoveTo(openBG, iTween.Hash("position", v, "delay", 0.5f, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
    }

    /// <summary>
    /// param needs at least two entries, plus a third for qiPang (parsed as an int box ID) or
    /// misson; param[1] is unboxed straight to CostType, so it must be a boxed CostType.
    /// </summary>
    protected override void OnShow(object[] param)
    {
        cashNum = param[0];
        rewardType = (CostType)param[1];
        TopBox2.SetActive(false);

        // Both close buttons start hidden; ShowRewardTips either shows them 3 s later through
        // ShowbtnClose or leaves them hidden for types that claim without an ad.
        btnClose.SetActive(false);
        btnClose1.SetActive(false);

        if (rewardType == CostType.qiPang)
        {
            SyntherisBoxID = int.Parse(param[2].ToString());
        }
        else if (rewardType == CostType.misson)
        {
            missonName = param[2].ToString();
        }

        ShowTopBox2();

        ShowRewardTips();
        SoundMgr.ins.PlaySound("eject_reward");

    }
    /// <summary>
    /// Four independent checks on rewardType set, in turn, the currency display, the ad badge and
    /// close-button timer, the top tips, and the RedPackTips sprite.
    /// </summary>
    void ShowRewardTips()
    {
        // Gold zones, TurnTable_Gold, OffLine and LevelUp show a coin amount formatted by
        // NumberClass; every other type, TurnTable_Coin included, takes the else branch with the
        // second label and icon.
        if (rewardType == CostType.miniGoldZone || rewardType == CostType.middleGoldZone || rewardType == CostType.bigGoldZone || rewardType == CostType.TurnTable_Gold||rewardType==CostType.OffLine||rewardType==CostType.LevelUp)
        {
            lbCashNum.text = NumberClass.Parse(cashNum.ToString()).ToString();
            lbReward.text = "金币";
            imgRewardIcon.sprite = iconSprite[0];
            imgRewardIcon.SetNativeSize();
        }
        else
        {
            // float.ToString drops trailing zeros, so an amount of "1.50" is shown as 1.5.
            lbCashNum.text = float.Parse(cashNum.ToString()).ToString();
            lbReward.text = "红包币";
            imgRewardIcon.sprite = iconSprite[1];
            imgRewardIcon.SetNativeSize();
        }

        // These types claim without a video in ShowCost, so the ad badge is swapped for BasicImg
        // and any ShowbtnClose still pending from an earlier show is cancelled; qiPang belongs
        // here unless GetQiPanType is 1, which matches ShowCost, where only type 1 waits for a
        // video.
        if (rewardType == CostType.miniGoldZone || rewardType == CostType.middleGoldZone || rewardType == CostType.TurnTable_Gold || rewardType == CostType.TurnTable_Coin|| (rewardType == CostType.qiPang && SyGameGetCostData.GetQiPanType != 1) || rewardType == CostType.LevelUp||rewardType== CostType.rewardZone_Min||rewardType == CostType.NewPlayer)
        {
            adImg.SetActive(false);
            BasicImg.SetActive(true);
            CancelInvoke("ShowbtnClose");

        }
        else
        {
            adImg.SetActive(true);
            BasicImg.SetActive(false);
            // Invoke looks the method up by name, so this string has to match ShowbtnClose; the
            // close buttons appear 3 seconds after the window opens.
            Invoke("ShowbtnClose", 3f);
        }

        // Only the level-clear types MiniLevel and BigLevel show passTopTips; every other type
        // shows BasicTopTips.
        if (rewardType == CostType.MiniLevel || rewardType == CostType.BigLevel)
        {
            passTopTips.SetActive(true);
            BasicTopTips.SetActive(false);

        }
        else
        {
            passTopTips.SetActive(false);
            BasicTopTips.SetActive(true);
        }

        // Any type that no branch names falls through to sprite index 3.
        if (rewardType == CostType.BigLevel)
        {
            RedPackTips.sprite = RedPackTipsSprite[0];
        }
        else if (rewardType == CostType.MiniLevel)
        {
            RedPackTips.sprite = RedPackTipsSprite[1];
        }
        else if (rewardType == CostType.heCheng)
        {
            RedPackTips.sprite = RedPackTipsSprite[2];
        }
        else if (rewardType == CostType.BigLevel)
        {
            RedPackTips.sprite = RedPackTipsSprite[0];
        }
        else
        {
            RedPackTips.sprite = RedPackTipsSprite[3];
        }

    }

    /// <summary>
    /// Reached only through the named Invoke in ShowRewardTips, so renaming it breaks that call
    /// silently.
    /// </summary>
    void ShowbtnClose()
    {
        btnClose.SetActive(true);
        btnClose1.SetActive(true);
    }

    /// <summary>
    /// 领取红包
    /// </summary>
    public void ShowCost()
    {
        // Without the AsMgr instance nothing is paid and the window stays open, because most
        // branches need it for ads or tracking.
        if (!AsMgr.ins)
        {
            return;
        }

        // Each case opens RewardBox with the same amount and type and then hides this window;
        // cases that go through showVideoAd do this only inside the callback, so if the callback
        // does not run, nothing is paid and the window stays open.
        switch (rewardType)
        {
            //关卡通过红包
            case CostType.rewardZone:
                // rewardZone pays nothing and leaves the window open.
                return;
            //新人红包
            case CostType.NewPlayer:
                UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                syGameWalletData.addWalletData("新人红包", float.Parse(cashNum.ToString()));
                Hide();
                break;
            //领红包
            case CostType.lihongBao:

                AsMgr.ins.showVideoAd("领红包", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                    SyGameMissonData.AddMissonNum("领红包");
                    syGameWalletData.addWalletData("领红包",float.Parse(cashNum.ToString()));
                    // The remaining hongbao count is decremented, and the offline hongbao wait is
                    // reset to its maximum, only after the video callback runs.
                    SyGameGetCostData.HongbaoNum--;
                    GameEventConter.Instance.ExecuteEvent(GMEventType.UpdateBottomBox);

                    AsMgr.ins.setTrackingEvent(rewardType);
                    SyGameOfflineData.waitHongbaoTime = SyGameOfflineData.waitMaxHongbaoTime;
                    Hide();
                });

                break;
            //合成
            case CostType.heCheng:
                AsMgr.ins.statisticalYMEvents("suijihongbao_click", "1");
                AsMgr.ins.showVideoAd("合成红包", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                    syGameWalletData.addWalletData("合成红包", float.Parse(cashNum.ToString()));
                    AsMgr.ins.statisticalYMEvents("suijihongbao_success", "1");
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //棋盘
            case CostType.qiPang:

                // Board rewards: 0 and 2 pay immediately, 1 waits for a video and removes the box
                // once it is watched, and any other value pays nothing but still removes the box
                // below.
                int type = SyGameGetCostData.GetQiPanType;

                AsMgr.ins.statisticalYMEvents("qipanhognbao_click", "1");
                switch (type)
                {
                    case 0:
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        syGameWalletData.addWalletData("棋盘红包", float.Parse(cashNum.ToString()));
                        AsMgr.ins.statisticalYMEvents("qipanhognbao_success", "1");
                        Hide();
                        break;
                    case 1:
                        AsMgr.ins.showVideoAd("棋盘红包", delegate ()
                        {
                            UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                            syGameWalletData.addWalletData("棋盘红包", float.Parse(cashNum.ToString()));
                            AsMgr.ins.statisticalYMEvents("qipanhognbao_success", "1");
                            AsMgr.ins.setTrackingEvent(rewardType);
                            SynthesisMgr.ins.DelItem(SyntherisBoxID);
                            Hide();
                        });
                        break;
                    case 2:
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        syGameWalletData.addWalletData("棋盘红包", float.Parse(cashNum.ToString()));
                        AsMgr.ins.statisticalYMEvents("qipanhognbao_success", "1");
                        Hide();
                        break;
                }
                // Type 1 removes the box inside its video callback instead, so skipping it here
                // keeps the box on the board if the video is never finished.
                if (type != 1)
                {
                    SynthesisMgr.ins.DelItem(SyntherisBoxID);
                }
                break;
            //任务
            case CostType.misson:
                AsMgr.ins.showVideoAd("任务奖励", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                    SyGameMissonData.missonComplete(missonName);
                    syGameWalletData.addWalletData("任务", float.Parse(cashNum.ToString()));
                    // Both mission events send this GameObject's name, not missonName.
                    AsMgr.ins.statisticalYMEvents("task_finish", this.name);
                    AsMgr.ins.statisticalYMEvents("renwu_finish", this.name);
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //方块红包
            case CostType.blockhongBao:
                AsMgr.ins.showVideoAd("方块红包", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                    syGameWalletData.addWalletData("方块红包", float.Parse(cashNum.ToString()));
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //关卡小金币
            case CostType.miniGoldZone:
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    Hide();
                }
                break;
            //掉落中金币
            case CostType.middleGoldZone:
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    // RewardBox opens first, then an interstitial is requested with a 0.7 wait
                    // argument, and the window hides straight away without waiting for the ad.
                    AsMgr.ins.showInterstitialAdWaitTime("掉落中红包", 0.7f);
                    Hide();
                }
                break;
            //掉落大金币
            case CostType.bigGoldZone:
                AsMgr.ins.showVideoAd("掉落大金币", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //离线奖励
            case CostType.OffLine:
                AsMgr.ins.showVideoAd("离线奖励", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //小掉落红包
            case CostType.rewardZone_Min:
                {
                    // rewardZone_Min pays at once; ShowRewardTips also puts it in the no-ad group,
                    // so its close buttons stay hidden.
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    syGameWalletData.addWalletData("红包奖励", float.Parse(cashNum.ToString()));
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                }
                break;
            //大掉落红包
            case CostType.rewardZone_Big:
                AsMgr.ins.showVideoAd("大掉落红包", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                    syGameWalletData.addWalletData("红包奖励", float.Parse(cashNum.ToString()));
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //签到
            case CostType.signin:
                AsMgr.ins.showVideoAd("签到", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                    syGameWalletData.addWalletData("每日签到", float.Parse(cashNum.ToString()));
                    SyGameSigninData.CompleteSignin();
                    GameEventConter.Instance.ExecuteEvent(GMEventType.UpdateBottomBox);
                    AsMgr.ins.setTrackingEvent(rewardType);
                    Hide();
                });
                break;
            //升级奖励
            case CostType.LevelUp:
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    Hide();
                }
                break;
            //小转盘
            case CostType.TurnTable_Coin:
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    Hide();
                }break;
            //大转盘
            case CostType.TurnTable_Gold:
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    Hide();
                }
                break;
            //普通boss
            case CostType.MiniLevel:
                // The level-clear cases open RewardBox after the video but make no wallet or
                // tracking call here.
                AsMgr.ins.showVideoAd("关卡通关", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    Hide();
                });
                break;
            //大boss
            case CostType.BigLevel:
                AsMgr.ins.showVideoAd("Boss通关", delegate ()
                {
                    UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                    Hide();
                });
                break;
            
        }
    }
    /// <summary>
    /// 点击小关闭
    /// </summary>
    public void btnHide() {
        // Video-backed types, with qiPang counted only when GetQiPanType is 1, go through
        // ClosetoWindowReward; all others play the close sound and hide at once.
        if (rewardType == CostType.lihongBao || rewardType == CostType.heCheng || rewardType == CostType.misson
            || rewardType == CostType.signin || rewardType == CostType.blockhongBao|| rewardType == CostType.bigGoldZone
            || rewardType == CostType.rewardZone_Big 
            ||rewardType==CostType.BigLevel
            || rewardType==CostType.MiniLevel
            || (rewardType == CostType.qiPang&& SyGameGetCostData.GetQiPanType==1))
        {
            ClosetoWindowReward();
        }
        else
        {
            SoundMgr.ins.PlaySound("close");
            Hide();
        }

    }
    /// <summary>
    /// Every small close on a video-backed reward uses up one step of the shared CloseNum; only
    /// some closes turn into a full-screen ad whose callback pays the reward as ShowCost would.
    /// </summary>
    void ClosetoWindowReward()
    {
        SyGameGetCostData.CloseNum--;

        // Example: with CloseNum at 1, the first close drops it to 0 and simply hides; the second
        // drops it to -1 and, if Max_close_red_fullscreen is still above 0, takes the ad path.
        if (SyGameGetCostData.CloseNum < 0 && SyGameGetCostData.Max_close_red_fullscreen > 0)
        {
            // The counter is reset before the AsMgr check, so it restarts even when no ad can be
            // shown and the window stays open.
            SyGameGetCostData.SetMaxCloseNum();

            if (!AsMgr.ins)
            {
                return;
            }
            switch (rewardType)
            {
                //关卡通过红包
                case CostType.rewardZone:
                    return;

                //领红包
                case CostType.lihongBao:

                    AsMgr.ins.showWindowAD("领红包", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        SyGameMissonData.AddMissonNum("领红包");
                        syGameWalletData.addWalletData("领红包", float.Parse(cashNum.ToString()));
                        SyGameGetCostData.HongbaoNum--;
                        GameEventConter.Instance.ExecuteEvent(GMEventType.UpdateBottomBox);

                        AsMgr.ins.setTrackingEvent(rewardType);

                        // Each paid full-screen ad decrements Max_close_red_fullscreen inside its
                        // callback; once it reaches 0, the condition above fails and every later
                        // close takes the plain else branch.
                        SyGameGetCostData.Max_close_red_fullscreen--;

                        Hide();
                    });

                    break;
                //合成
                case CostType.heCheng:
                    AsMgr.ins.statisticalYMEvents("suijihongbao_click", "1");
                    AsMgr.ins.showWindowAD("合成红包", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        syGameWalletData.addWalletData("合成红包", float.Parse(cashNum.ToString()));
                        AsMgr.ins.statisticalYMEvents("suijihongbao_success", "1");
                        AsMgr.ins.setTrackingEvent(rewardType);
                        SyGameGetCostData.Max_close_red_fullscreen--;
                        Hide();
                    });
                    break;
                //棋盘
                case CostType.qiPang:

                    // btnHide routes qiPang here only for type 1, so the else branch just hides
                    // and keeps the box.
                    if (SyGameGetCostData.GetQiPanType == 1)
                    {
                        AsMgr.ins.statisticalYMEvents("qipanhognbao_click", "1");
                        AsMgr.ins.showWindowAD("棋盘红包", delegate ()
                        {
                            UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                            syGameWalletData.addWalletData("棋盘红包", float.Parse(cashNum.ToString()));
                            AsMgr.ins.statisticalYMEvents("qipanhognbao_success", "1");
                            AsMgr.ins.setTrackingEvent(rewardType);
                            SyGameGetCostData.Max_close_red_fullscreen--;
                            SynthesisMgr.ins.DelItem(SyntherisBoxID);
                            Hide();
                        });
                    }
                    else
                    {
                        Hide();
                    }
                
                    break;
                //任务
                case CostType.misson:
                    AsMgr.ins.showWindowAD("任务奖励", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        SyGameMissonData.missonComplete(missonName);
                        syGameWalletData.addWalletData("任务", float.Parse(cashNum.ToString()));
                        AsMgr.ins.statisticalYMEvents("task_finish", this.name);
                        AsMgr.ins.statisticalYMEvents("renwu_finish", this.name);
                        AsMgr.ins.setTrackingEvent(rewardType);
                        SyGameGetCostData.Max_close_red_fullscreen--;
                        Hide();
                    });
                    break;
                //签到
                case CostType.signin:
                    AsMgr.ins.showWindowAD("每日签到", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        syGameWalletData.addWalletData("每日签到", float.Parse(cashNum.ToString()));
                        SyGameSigninData.CompleteSignin();
                        GameEventConter.Instance.ExecuteEvent(GMEventType.UpdateBottomBox);
                        AsMgr.ins.setTrackingEvent(rewardType);
                        SyGameGetCostData.Max_close_red_fullscreen--;
                        Hide();
                    });
                    break;
                //方块红包
                case CostType.blockhongBao:
                    AsMgr.ins.showWindowAD("方块红包", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        syGameWalletData.addWalletData("方块红包", float.Parse(cashNum.ToString()));
                        AsMgr.ins.setTrackingEvent(rewardType);
                        SyGameGetCostData.Max_close_red_fullscreen--;
                        Hide();
                    });
                    break;
                //掉落大金币
                case CostType.bigGoldZone:
                    AsMgr.ins.showWindowAD("掉落大金币", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                        AsMgr.ins.setTrackingEvent(rewardType);
                        SyGameGetCostData.Max_close_red_fullscreen--;
                        Hide();
                    });
                    break;
                //大掉落红包
                case CostType.rewardZone_Big:
                    AsMgr.ins.showWindowAD("大掉落红包", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);

                        syGameWalletData.addWalletData("红包奖励", float.Parse(cashNum.ToString()));
                        AsMgr.ins.setTrackingEvent(rewardType);
                        SyGameGetCostData.Max_close_red_fullscreen--;
                        Hide();
                    });
                    break;
                //普通boss
                case CostType.MiniLevel:
                    // The level-clear ads do not decrement Max_close_red_fullscreen, so they do
                    // not use up the full-screen ad budget.
                    AsMgr.ins.showWindowAD("关卡通关", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                        Hide();
                    });
                    break;
                //大boss
                case CostType.BigLevel:
                    AsMgr.ins.showWindowAD("Boss通关", delegate ()
                    {
                        UIMgr.ins.ShowUI(GameUIType.RewardBox, cashNum, rewardType);
                        Hide();
                    });
                    break;

            }
        }
        else
        {

            // On a plain close of a level clear, ShowRedPack is raised before hiding; the ad path
            // above does not raise it.
            if (rewardType == CostType.BigLevel||rewardType== CostType.MiniLevel)
            {
                GameEventConter.Instance.ExecuteEvent(GMEventType.ShowRedPack);
            }

            SoundMgr.ins.PlaySound("close");
            Hide();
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
