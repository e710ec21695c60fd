using UnityEngine;

/// <summary>
/// Base of every window that UIMgr shows: OnInit runs once before the first show.
/// </summary>
public abstract class BaseUI : MonoBehaviour
{
    bool isInit;

    void Awake()
    {
        OnAwake();
    }

    public void Show(params object[] param)
    {
        if (!isInit)
        {
            isInit = true;
            OnInit();
        }
        gameObject.SetActive(true);
        OnShow(param);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        OnHide();
    }

    protected abstract void OnShow(object[] param);
    protected abstract void OnHide();
    protected abstract void OnInit();
    protected abstract void OnAwake();
    protected abstract void OnDestroy();
}
