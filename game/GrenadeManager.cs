using UnityEngine;

public class GrenadeManager : MonoBehaviour
{
    public static GrenadeManager myScript;

    public GameObject GrenadeObj;
    public GameObject HandPos;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Takes one grenade off the saved count and throws it from the hand, up and forward as
    /// GrenadePT throws; with none left nothing is thrown.
    /// </summary>
    public void GrenadeActivate()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.TotalGrenades) > 0)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalGrenades, PlayerPrefs.GetInt(MyGamePrefs.TotalGrenades) - 1);
            GameObject CloneGrenadeObj = Instantiate(GrenadeObj, HandPos.transform.position, Quaternion.identity);
            CloneGrenadeObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.up * 200f);
            CloneGrenadeObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * 500f);
        }
    }
}
