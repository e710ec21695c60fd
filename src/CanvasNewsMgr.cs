using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The news label shared by every window.
/// </summary>
public class CanvasNewsMgr : MonoBehaviour
{
    public static CanvasNewsMgr ins;
    public Text lbNews;

    void Awake()
    {
        ins = this;
    }

    public void showNews(string text)
    {
        lbNews.text = text;
    }
}
