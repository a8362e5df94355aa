/*
 * Loads the one-based level picked in the menu from PlayerPrefs as the scene wakes.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager myScript;

    public int SelectedLevel;

    void Awake()
    {
        myScript = this;
        SelectedLevel = PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel);
    }
}
