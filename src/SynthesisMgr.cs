using UnityEngine;

/// <summary>
/// The merge board: each child is a slot that may hold a box.
/// </summary>
public class SynthesisMgr : MonoBehaviour
{
    public static SynthesisMgr ins;

    void Awake()
    {
        ins = this;
    }

    public void DelItem(int id)
    {
        Destroy(transform.GetChild(id).GetChild(0).gameObject);
    }
}
