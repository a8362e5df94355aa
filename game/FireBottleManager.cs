/*
 * Throws fire bottles while the saved count lasts. Awake publishes the instance through myScript.
 * Each throw lowers the count and launches a copy from HandPos along the main camera's up and
 * forward.
 */
using UnityEngine;

public class FireBottleManager : MonoBehaviour
{
    public static FireBottleManager myScript;

    public GameObject FireBottleObj;
    public GameObject HandPos;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// As GrenadeManager.GrenadeActivate, with the fire bottles' count.
    /// </summary>
    public void FireBottleActivate()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.TotalFireBottles) > 0)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalFireBottles, PlayerPrefs.GetInt(MyGamePrefs.TotalFireBottles) - 1);
            GameObject CloneFireBottleObj = Instantiate(FireBottleObj, HandPos.transform.position, Quaternion.identity);
            // The copy must carry a Rigidbody, so the template needs one.
            CloneFireBottleObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.up * 200f);
            CloneFireBottleObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * 500f);
        }
    }
}
