/*
 * Animates the daily-bonus popup, starting with DB_In as soon as the object starts. DB_In brings
 * in the title and panel after 0.2 s, and one second later OnScrollView enables two panels and
 * sizes the scroll content. DB_Out fades and slides everything out, turns the panels off after 0.1
 * s and deactivates DailyBonusObj after 0.25 s, when the fade ends.
 */
using UnityEngine;

public class Tween_DailyBonus : MonoBehaviour {
	
	public static Tween_DailyBonus myScript;
	public GameObject BG,ScrollPanel,Ttl, DownPanel,Panel29,Panel30;
	
	void Awake()
	{
		myScript = this;
	}
	
	// Use this for initialization
	void Start () {
		DB_In();	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void DB_In()
	{
		if(SoundsManager.myScript!=null){ SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();}
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0.2,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",0,"time",0.75,"islocal",true,"delay",0.2,"easetype",iTween.EaseType.easeOutElastic));
		
		Invoke ("OnScrollView",1f);
	}
	
	void OnScrollView()
	{
		Panel29.gameObject.SetActive(true);
		Panel30.gameObject.SetActive(true);
		// Width drops by 450 per bonus day: BonusAt_Day 1 gives 5991 and day 3 gives 5091; the
		// height stays at 300.
		ScrollPanel.GetComponent<RectTransform>().sizeDelta = new Vector2( 5991f-(450*(DailyBonusManager.myScript.BonusAt_Day-1)),300);
	}
	
	public void DB_Out()
	{
		BG.GetComponent<AlphaScript>().AlphaValue = 0;
		BG.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",2500,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		
		Invoke ("OnScrollViewOff",0.1f);
		Invoke ("OffCanvas",0.25f);
	}
	
	void OnScrollViewOff()
	{
		Panel29.gameObject.SetActive(false);
		Panel30.gameObject.SetActive(false);
	}
	
	void OffCanvas()
	{
		DailyBonusManager.myScript.DailyBonusObj.gameObject.SetActive(false);
	}
}
