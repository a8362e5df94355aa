using UnityEngine;

public class PanzerManager : MonoBehaviour
{
    public float Panzer_Health = 100;

    /// <summary>
    /// At 0 the panzer leaves the wave and is destroyed.
    /// </summary>
    public void ApplyDamage(int DamageValue)
    {
        Panzer_Health = Panzer_Health - DamageValue;
        if (Panzer_Health <= 0)
        {
            Level_Info.myScript.Enemies_in_Wave.Remove(gameObject);
            Level_Info.myScript.checkEnemies();
            Destroy(gameObject);
        }
    }
}
