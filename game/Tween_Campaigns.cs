/*
 * Runs the campaign selection screen: four campaign buttons, a title and a masked details text,
 * moved and scaled by iTween. Campaigns_In animates everything in and then calls CheckCamp with
 * MenuManager's selected campaign. CheckCamp highlights that button and fills the title and
 * details text. Campaigns_Out animates everything back out, and RectValueCampDet applies the
 * tweened mask height.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Campaigns : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake so other scripts can reach the instance through the class.
	/// </summary>
	public static Tween_Campaigns myScript;
	public GameObject Btn_BackCamps, Ttl, DownPanel, Mask_CampDetails;
	/// <summary>
	/// Btn_Camps and both sprite arrays need at least four entries, indexed by campaign number
	/// minus one.
	/// </summary>
	public GameObject[] Btn_Camps;
	public Sprite[] Btn_CampsGlow, Btn_CampsNrmal;

	public Text CampaignTtl,CampDetails;
	/// <summary>
	/// Title and content strings use the same index, campaign number minus one, so each needs four
	/// entries.
	/// </summary>
	public string[] String_CampaignTtl;
	public string[] String_Content;
	public GameObject Btn_Next;
	public GameObject Btn_UnlckAllLevels;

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

	/// <summary>
	/// Value is the 1-based campaign number: button Value-1 gets its glow sprite and the rest get
	/// their normal sprite. A value outside 1..4 leaves every button normal and matches no case, so
	/// the texts and the Next button keep their previous state.
	/// </summary>
	public void CheckCamp(int Value)
	{
		for(int i=0;i<4;i++)
		{
			if(Value-1==i)
			{
				Btn_Camps[i].gameObject.GetComponent<Image>().sprite = Btn_CampsGlow[i];
			}
			else
			{
				Btn_Camps[i].gameObject.GetComponent<Image>().sprite = Btn_CampsNrmal[i];
			}
		}

		switch(Value)
		{
		// Campaigns 1 and 2 use top-aligned size-14 text and make Next clickable at full alpha.
		case 1: CampaignTtl.text = ""+String_CampaignTtl[0]; CampDetails.text = ""+String_Content[0]; CampDetails.alignment = TextAnchor.UpperCenter; CampDetails.fontSize = 14;
			Btn_Next.GetComponent<Button>().enabled = true;
			Btn_Next.GetComponent<Image>().color = new Color(Btn_Next.GetComponent<Image>().color.r,Btn_Next.GetComponent<Image>().color.g,Btn_Next.GetComponent<Image>().color.b,1f);
				break;
		case 2: CampaignTtl.text = ""+String_CampaignTtl[1]; CampDetails.text = ""+String_Content[1]; CampDetails.alignment = TextAnchor.UpperCenter; CampDetails.fontSize = 14;
			Btn_Next.GetComponent<Button>().enabled = true;
			Btn_Next.GetComponent<Image>().color = new Color(Btn_Next.GetComponent<Image>().color.r,Btn_Next.GetComponent<Image>().color.g,Btn_Next.GetComponent<Image>().color.b,1f);
				break;
		// Campaigns 3 and 4 disable only the Button component, so the image stays visible but
		// dimmed to alpha 0.5, and the text is centered at size 25.
		case 3: CampaignTtl.text = ""+String_CampaignTtl[2]; CampDetails.text = ""+String_Content[2]; CampDetails.alignment = TextAnchor.MiddleCenter; CampDetails.fontSize = 25;
			Btn_Next.GetComponent<Button>().enabled = false;
			Btn_Next.GetComponent<Image>().color = new Color(Btn_Next.GetComponent<Image>().color.r,Btn_Next.GetComponent<Image>().color.g,Btn_Next.GetComponent<Image>().color.b,0.5f);
				break;
		case 4: CampaignTtl.text = ""+String_CampaignTtl[3]; CampDetails.text = ""+String_Content[3]; CampDetails.alignment = TextAnchor.MiddleCenter; CampDetails.fontSize = 25;
			Btn_Next.GetComponent<Button>().enabled = false;
			Btn_Next.GetComponent<Image>().color = new Color(Btn_Next.GetComponent<Image>().color.r,Btn_Next.GetComponent<Image>().color.g,Btn_Next.GetComponent<Image>().color.b,0.5f);
				break;
		};
	}

	public void Campaigns_In()
	{
		// The reload sound plays only when a SoundsManager instance exists, so the screen still
		// opens without one.
		if(SoundsManager.myScript!=null){ SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();}

		Btn_BackCamps.gameObject.SetActive(true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",0,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		RectTransform rt = Mask_CampDetails.GetComponent<RectTransform>();  
		// Grows the details mask from its current height to 380.04 over 0.75 s, feeding each value
		// to RectValueCampDet.
		iTween.ValueTo(gameObject,iTween.Hash("from",rt.sizeDelta.y,
			"to",380.04f,"time",0.75f,"delay",0,"easetype",iTween.EaseType.easeOutElastic,"onupdate","RectValueCampDet","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		// The four buttons pop in one after another with delays of 0, 0.1, 0.2 and 0.3 s.
		iTween.ScaleTo(Btn_Camps[0].gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Camps[1].gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0.1,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Camps[2].gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0.2,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Camps[3].gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0.3,"easetype",iTween.EaseType.easeOutElastic));
		// Highlights and describes whichever campaign MenuManager currently holds as selected.
		CheckCamp(MenuManager.myScript.Selected_Camp);

		// Scale x of -1 mirrors the button horizontally; y keeps its current value.
		iTween.ScaleTo(Btn_UnlckAllLevels.gameObject,iTween.Hash("x",-1,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

	}

	public void Campaigns_Out()
	{
		Btn_BackCamps.gameObject.SetActive(false);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		// The bottom panel slides out over 1 s, while the other elements shrink in 0.1 s.
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",-2500,"time",1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		RectTransform rt = Mask_CampDetails.GetComponent<RectTransform>();  
		iTween.ValueTo(gameObject,iTween.Hash("from",rt.sizeDelta.y,
			"to",0f,"time",0.1f,"delay",0,"easetype",iTween.EaseType.easeOutElastic,"onupdate","RectValueCampDet","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		iTween.ScaleTo(Btn_Camps[0].gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Camps[1].gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Camps[2].gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Camps[3].gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

		iTween.ScaleTo(Btn_UnlckAllLevels.gameObject,iTween.Hash("x",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

	}

	void RectValueCampDet(float Value)
	{
		Mask_CampDetails.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_CampDetails.GetComponent<RectTransform>().sizeDelta.x,Value);
	}
}
