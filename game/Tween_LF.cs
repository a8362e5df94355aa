/*
 * Shows the level-failed screen one second after Start: LF_In plays the fail sound, springs the
 * title to full scale, slides the bottom panel to x = 0, and grows Mask_LF's height from its
 * current value to 400, each after a short delay.
 */
using UnityEngine;

public class Tween_LF : MonoBehaviour 
{
	public static Tween_LF myScript;
	public GameObject Ttl, DownPanel, Mask_LF;

	void Awake()
	{
		myScript = this;
	}

	void Start () 
	{
		Invoke ("LF_In", 1f);
	}
	
	void Update () 
	{

	}

	void OnEabled()
	{
	}

	public void LF_In()
	{
		if (SoundsManager.myScript != null) 
		{
			SoundsManager.myScript.StopAllSounds ();
			SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().Play();
		}
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (DownPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ValueTo (gameObject, iTween.Hash ("from", Mask_LF.GetComponent<RectTransform>().sizeDelta.y, "to", 400, "time", 0.75f, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueLF", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
	}
	/// <summary>
	/// Called by iTween at each step of the height tween; it keeps the mask's width and replaces
	/// only its height.
	/// </summary>
	void RectValueLF(float Value)
	{
		Mask_LF.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_LF.GetComponent<RectTransform>().sizeDelta.x, Value);
	}
}
