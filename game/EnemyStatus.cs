using UnityEngine;

/// <summary>
/// An enemy soldier's health; the hit parts below it find it with GetComponentInParent.
/// </summary>
public class EnemyStatus : MonoBehaviour
{
    public float CurrentHealth = 100;
    /// <summary>
    /// Mesh 0 is the plain look, mesh 1 the aimed-at one.
    /// </summary>
    public GameObject[] Meshes;

    public void ChangeMeshTo(int Value)
    {
        for (int i = 0; i < Meshes.Length; i++)
        {
            Meshes[i].gameObject.SetActive(i == Value);
        }
    }

    /// <summary>
    /// IsHead is 1 for a head hit. A dead enemy takes no more damage.
    /// </summary>
    public void ApplyDamage(int Damage, int IsHead)
    {
        if (CurrentHealth <= 0)
        {
            return;
        }
        CurrentHealth = CurrentHealth - Damage;
        if (CurrentHealth <= 0)
        {
            GameManager.myScript.TotalKills++;
            if (IsHead == 1)
            {
                GameManager.myScript.HeadShotCount++;
            }
            Level_Info.myScript.Enemies_in_Wave.Remove(gameObject);
            Level_Info.myScript.checkEnemies();
            Destroy(gameObject, 3f);
        }
    }
}
