// Stand-in for the sound device: logs what would play.
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    public static SoundMgr ins;

    void Awake()
    {
        ins = this;
    }

    public void PlaySound(string name)
    {
        Debug.Log("sound: " + name);
    }

    public void PlayBossBGM()
    {
        Debug.Log("music: boss");
    }
}
