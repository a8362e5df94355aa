/*
 * Shows an enemy health bar whose fill other code sets through the static myScript, which holds
 * the last instance to wake; the background image is hidden once the value is zero or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthBar : MonoBehaviour
{
    public static EnemyHealthBar myScript;

    //Default Bar
    public Image HealthBar, HealthBarBG;

    private void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void ShowBarPercentage(float Value)
    {
        if (Value > 0)
        {
            HealthBarBG.GetComponent<Image>().enabled = true;
        }
        else
        {
            HealthBarBG.GetComponent<Image>().enabled = false;
        }

        HealthBar.fillAmount = Value;
    }

}
