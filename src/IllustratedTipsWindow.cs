/*
 * Boss tip popup that shows the current boss picture and the unclaimed cash total, and offers
 * either a jump to the Illustrated window or a close that raises ShowRedPack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss首领提示界面
/// </summary>
public class IllustratedTipsWindow : BaseUI
{
    public List<GameObject> StarList = new List<GameObject>();
    public Image ImgBoss;
    public Text cashNum;

    protected override void OnShow(object[] param)
    {
        // The integer division already floors: with NowLevel 25 and BossZone 10 the ID is 2, so
        // BossPng/2 is loaded; if that resource is missing, the sprite is set to null.
        var boss_id = Mathf.FloorToInt(SyGameLevelData.NowLevel / SyGameLevelData.BossZone);

        ImgBoss.sprite = Resources.Load("BossPng/" + boss_id, typeof(Sprite)) as Sprite;
        cashNum.text = "有<color=#B7E936>" + SyGameIllustratedData.allLock_CashNum() + "</color>元未领取";

    }
    public void OpenIllustratedWindow()
    {
            // Passing 1 tells IllustratedWindow to raise ShowRedPack itself when it closes.
            UIMgr.ins.ShowUI(GameUIType.Illustrated, 1);
            Hide();
    }

    public void btnHide() {
        GameEventConter.Instance.ExecuteEvent(GMEventType.ShowRedPack);
        Hide();
    }

    protected override void OnHide()
    {

    }

    protected override void OnInit()
    {
        for (int i = 0; i < StarList.Count; i++)
        {
            // Star i fades its alpha to 0 and back in a ping-pong loop lasting 0.5 + 0.1·i
            // seconds, starting after a 0.1·i second delay, so the stars pulse out of step.
            iTween.ColorTo(StarList[i], iTween.Hash("a", 0, "time", 0.5f + i*0.1f,"delay",i*0.1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        }
    }

    protected override void OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }
}
