using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's enemy wave; the level is won when it is empty.
/// </summary>
public class Level_Info : MonoBehaviour
{
    public static Level_Info myScript;

    public List<GameObject> Enemies_in_Wave;
    public bool Is_EnemiesAlert;

    void Awake()
    {
        myScript = this;
    }

    public void checkEnemies()
    {
        if (Enemies_in_Wave.Count == 0)
        {
            GameManager.myScript.LevelWin_Call(2f);
        }
    }

    public void MakingAlertEnemy()
    {
        Is_EnemiesAlert = true;
    }
}
