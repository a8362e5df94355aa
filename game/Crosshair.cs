using UnityEngine;
using UnityEngine.UI;

public class Crosshair : MonoBehaviour
{
    public static Crosshair myScript;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Red on a target, white off it.
    /// </summary>
    public void ApplyColor(bool OnTarget)
    {
        GetComponent<Image>().color = OnTarget ? Color.red : Color.white;
    }
}
