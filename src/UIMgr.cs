using UnityEngine;

public enum GameUIType
{
    GetCost,
    Illustrated,
    IllustratedTips,
    LevelStartTips,
    Level_CashOut,
    RewardBox,
}

/// <summary>
/// Shows the windows under it; the window of type X is the child named XWindow.
/// </summary>
public class UIMgr : MonoBehaviour
{
    public static UIMgr ins;

    void Awake()
    {
        ins = this;
    }

    public void ShowUI(GameUIType type, params object[] param)
    {
        transform.Find(type + "Window").GetComponent<BaseUI>().Show(param);
    }
}
