using UnityEngine;

/// <summary>
/// On each mission tile: its level number and the lock shown over it.
/// </summary>
public class LevelDetails : MonoBehaviour
{
    public int LevelNumber;
    public GameObject LockObj;

    public void CheckLock()
    {
        LockObj.gameObject.SetActive(LevelNumber > MenuManager.myScript.UnlockedLevels);
    }
}
