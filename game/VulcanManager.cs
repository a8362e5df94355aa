using UnityEngine;

/// <summary>
/// The mounted gun: while the player is on it, its own camera shows the view.
/// </summary>
public class VulcanManager : MonoBehaviour
{
    public static VulcanManager myScript;

    public bool Is_VulcanActive;
    public GameObject VulcanCamera;

    void Awake()
    {
        myScript = this;
    }

    public void ActivateVulcan()
    {
        Is_VulcanActive = true;
        VulcanCamera.GetComponent<Camera>().enabled = true;
    }

    public void DeactivateVulcan()
    {
        Is_VulcanActive = false;
        VulcanCamera.GetComponent<Camera>().enabled = false;
    }
}
