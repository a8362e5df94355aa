using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager myScript;

    public int PlayerHealth = 100;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// A living player loses health and plays a hit; at 0 the player dies.
    /// </summary>
    public void PlayerDamage(int DamageValue)
    {
        if (PlayerHealth <= 0)
        {
            return;
        }
        PlayerHealth = PlayerHealth - DamageValue;
        TPS_Controls.myScript.HitCall_IN(Random.Range(1, 3));
        if (PlayerHealth <= 0)
        {
            PlayerDieCallHold();
        }
    }

    /// <summary>
    /// The death plays, and the level fails after a short hold.
    /// </summary>
    public void PlayerDieCallHold()
    {
        TPS_Controls.myScript.DeadCall_In();
        GameManager.myScript.Invoke("LevelFail_Call", 2f);
    }
}
