/*
 * Shows and hides the consumables panel with iTween. Consumable_In plays the reload sound when a
 * SoundsManager exists, scales the title up, slides the bottom panel to x 0 and grows the detail
 * mask to 435 over 0.75 s. Consumable_Out reverses all of this with zero-time tweens, so the panel
 * closes at once. RectValueCampDet applies each tweened height.
 */
using UnityEngine;

public class Tween_Consumables : MonoBehaviour {

	public static Tween_Consumables myScript;
	public GameObject Btn_BackConsu, Ttl, DownPanel, Mask_PanelDetails;

	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Consumable_In()
	{
		if(SoundsManager.myScript!=null){ SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();}

		Btn_BackConsu.gameObject.SetActive(true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",0,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

		RectTransform rt = Mask_PanelDetails.GetComponent<RectTransform>();  
		iTween.ValueTo(gameObject,iTween.Hash("from",rt.sizeDelta.y,
			"to",435f,"time",0.75f,"delay",0,"easetype",iTween.EaseType.easeOutElastic,"onupdate","RectValueCampDet","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));

	}

	/// <summary>
	/// onupdate target of the mask tweens: sets the height to Value and keeps the width.
	/// </summary>
	void RectValueCampDet(float Value)
	{
		Mask_PanelDetails.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_PanelDetails.GetComponent<RectTransform>().sizeDelta.x,Value);
	}

	public void Consumable_Out()
	{
		Btn_BackConsu.gameObject.SetActive(false);
		// A time of 0 makes the title, panel and mask snap closed instead of animating.
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",-2500,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

		RectTransform rt = Mask_PanelDetails.GetComponent<RectTransform>();  
		iTween.ValueTo(gameObject,iTween.Hash("from",rt.sizeDelta.y,
			"to",0,"time",0f,"delay",0,"easetype",iTween.EaseType.easeOutElastic,"onupdate","RectValueCampDet","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
	}
}
