using UnityEngine;

public class VehicleAmmoManager : MonoBehaviour
{
    public float Vehicle_Health = 100;

    /// <summary>
    /// At 0 the gun truck leaves the wave and is destroyed.
    /// </summary>
    public void ApplyDamage(int DamageValue)
    {
        Vehicle_Health = Vehicle_Health - DamageValue;
        if (Vehicle_Health <= 0)
        {
            Level_Info.myScript.Enemies_in_Wave.Remove(gameObject);
            Level_Info.myScript.checkEnemies();
            Destroy(gameObject);
        }
    }
}
