/*
 * Throws one GrenadeObj on Start: it spawns at the world origin and gets an upward push of 200 and
 * a forward push of 500 along the main camera's axes.
 */
using UnityEngine;

public class GrenadePT : MonoBehaviour
{
    public static GrenadePT myScript;

    public GameObject GrenadeObj;

    public GameObject CloneGrenadeObj;

    private void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        ThrowGrenade();
    }

    void Update()
    {
        
    }

    void ThrowGrenade()
    {
        CloneGrenadeObj = Instantiate(GrenadeObj, Vector3.zero, Quaternion.identity);
        CloneGrenadeObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.up * 200f);
        CloneGrenadeObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * 500f);
    }
}
