/*
 * Fades a UI graphic's alpha. AlphFade starts an iTween value tween from the current alpha to
 * AlphaValue. iTween calls SetAlpha by name on each update, and SetAlpha replaces only the alpha.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its object's Image, or Text, to AlphaValue over TimeInSec after Delay.
/// </summary>
public class AlphaScript : MonoBehaviour
{
    public float AlphaValue;
    public float TimeInSec;
    public float Delay;

    public void AlphFade()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", Fader().color.a, "to", AlphaValue, "time", TimeInSec, "delay", Delay, "easetype", iTween.EaseType.linear, "onupdate", "SetAlpha"));
    }

    void SetAlpha(float Value)
    {
        Graphic graphic = Fader();
        graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, Value);
    }

    Graphic Fader()
    {
        // Image is checked first, so an object with both keeps the Text as it is.
        if (GetComponent<Image>() != null)
        {
            return GetComponent<Image>();
        }
        return GetComponent<Text>();
    }
}
