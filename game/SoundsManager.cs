using UnityEngine;

/// <summary>
/// Holds the game's sounds, each a child object with an AudioSource, and keeps them across scenes.
/// </summary>
public class SoundsManager : MonoBehaviour
{
    public static SoundsManager myScript;

    public GameObject Sound_PlayBGBS, Sound_Reload, Sound_PageTrans, Sound_Bullet, Sound_LC, Sound_GO, Sound_LF, Sound_Ttl1, Sound_Menu;

    void Awake()
    {
        // A second copy, from loading the menu again, gives way to the one that is kept.
        if (myScript != null && myScript != this)
        {
            Destroy(gameObject);
            return;
        }
        myScript = this;
        DontDestroyOnLoad(gameObject);
    }

    public void StopAllSounds()
    {
        GameObject[] Sounds = { Sound_PlayBGBS, Sound_Reload, Sound_PageTrans, Sound_Bullet, Sound_LC, Sound_GO, Sound_LF, Sound_Ttl1, Sound_Menu };
        foreach (GameObject Sound in Sounds)
        {
            Sound.GetComponent<AudioSource>().Stop();
        }
    }
}
