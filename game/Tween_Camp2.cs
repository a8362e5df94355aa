/*
 * Runs the second campaign's mission-select screen with the same paging scheme as the first: 25
 * tiles shown five at a time, Count_Set as the page counter and CheckDots as its indicator.
 * Camp1_In opens the screen only when more than 25 levels are unlocked. It then pages straight to
 * the group holding the highest unlocked level by presetting Count_Set and calling CheckNextSets;
 * otherwise it shows Ttl and a lock panel instead. Camp1_Out tweens everything away and parks all
 * tiles off screen for the next entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Camp2: MonoBehaviour {
	/// <summary>
	/// Assigned in Awake; the most recent instance wins.
	/// </summary>
	public static Tween_Camp2 myScript;
	public GameObject Btn_BackCamp1;
	public GameObject Ttl;
	public GameObject DownPanel;
	public GameObject LevelStuff;
	public GameObject Mask_Camp1Details;


	/// <summary>
	/// Page number from 1 to 5; page p shows Missions[5*(p-1)] to Missions[5*p-1].
	/// </summary>
	public int Count_Set;
	public GameObject[] Missions;
	public GameObject[] Dots;
	public Image Btn_NextSet,Btn_BackSet;

	public Sprite Sprite_ArrowGlow, Sprite_ArrowNormal;
	public GameObject BG_Camp1;

	/// <summary>
	/// Moved to x 0 instead of the mission panels while UnlockedLevels is 25 or less, and sent to x
	/// -2500 by Camp1_Out.
	/// </summary>
	public GameObject CampLock;

	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start () {
		Count_Set = 1;
	}

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Lights the dot at Count_Set - 1 and hides the rest; values outside 1 to 5 leave none lit.
	/// </summary>
	public void CheckDots()
	{
		for (int i = 0; i < 5; i++) {
			if(Count_Set - 1 == i)
			{
				Dots [i].gameObject.SetActive (true);
			}
			else
			{
				Dots [i].gameObject.SetActive (false);
			}
		}

	}

	/// <summary>
	/// Slides the five visible tiles to x -2500 and the next five into the row at -250 + 125*k for
	/// k from 0 to 4, each starting 0.1 s after the last, then increments Count_Set up to 5.
	/// Camp1_In also uses it to jump to a page: presetting Count_Set to p - 1 and calling it lands
	/// on page p.
	/// </summary>
	public void CheckNextSets()
	{
		if(Count_Set == 1)
		{
			for (int i = 0; i < 5; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", -2500, "time", 0.75f, "islocal", true, "delay", i * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i+5].gameObject, iTween.Hash ("x", -250 + (125 * i), "time", 0.75f, "islocal", true, "delay", i * 0.1f, "easetype", iTween.EaseType.easeInOutSine));
			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;

		}
		else if(Count_Set == 2)
		{
			for (int i = 5; i < 10; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", -2500, "time", 0.75f, "islocal", true, "delay", (i-5) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-5 + 10].gameObject, iTween.Hash ("x", -250 + (125 * (i-5)), "time", 0.75f, "islocal", true, "delay", (i-5) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;

		}
		else if(Count_Set == 3)
		{
			for (int i = 10; i < 15; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", -2500, "time", 0.75f, "islocal", true, "delay", (i-10) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-10 + 15].gameObject, iTween.Hash ("x", -250 + (125 * (i-10)), "time", 0.75f, "islocal", true, "delay", (i-10) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;

		}
		else if(Count_Set == 4)
		{
			for (int i = 15; i < 20; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", -2500, "time", 0.75f, "islocal", true, "delay", (i-15) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-15+ 20].gameObject, iTween.Hash ("x", -250 + (125 * (i-15)), "time", 0.75f, "islocal", true, "delay", (i-15) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;

			// Page 5 is the last, so the next arrow stops glowing.
			Btn_NextSet.sprite = Sprite_ArrowNormal;
		}
		if(Count_Set < 5)
		{
			Count_Set++; CheckDots();
		}
		print ("Count_Set : " + Count_Set);
	}

	/// <summary>
	/// Reverse of CheckNextSets: the current five go to x 2500, the previous five return to the
	/// row, and Count_Set drops by one but not below 1. Only leaving page 5 or reaching page 1
	/// changes an arrow sprite.
	/// </summary>
	public void CheckBackSets()
	{
		if(Count_Set == 5)
		{
			for (int i = 20; i < 25; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500, "time", 0.75f, "islocal", true, "delay", (i-20) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-20+ 10+5].gameObject, iTween.Hash ("x", -250 + (125 * (i-20)), "time", 0.75f, "islocal", true, "delay", (i-20) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));
			}
			Btn_NextSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set == 4)
		{
			for (int i = 15; i < 20; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500, "time", 0.75f, "islocal", true, "delay", (i-15) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-10 + 5].gameObject, iTween.Hash ("x", -250 + (125 * (i-15)), "time", 0.75f, "islocal", true, "delay", (i-15) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
		}
		else if(Count_Set == 3)
		{
			for (int i = 10; i < 15; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500, "time", 0.75f, "islocal", true, "delay", (i-10) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-10 + 5].gameObject, iTween.Hash ("x", -250 + (125 * (i-10)), "time", 0.75f, "islocal", true, "delay", (i-10) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
		}
		else if(Count_Set == 2)
		{
			for (int i = 5; i < 10; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500, "time", 0.75f, "islocal", true, "delay", (i-5) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-5].gameObject, iTween.Hash ("x", -250 + (125 * (i-5)), "time", 0.75f, "islocal", true, "delay", (i-5) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
			Btn_BackSet.sprite = Sprite_ArrowNormal;
		}
		if (Count_Set > 1) {
			Count_Set--; CheckDots();
		}


	}

	/// <summary>
	/// Plays the reload sound when a SoundsManager exists and scales Ttl in. With UnlockedLevels
	/// above 25, the panels come in as in the first campaign and the page is picked from the
	/// highest unlocked level. For example, 38 presets Count_Set to 2, so CheckNextSets moves tiles
	/// 10-14 in and ends on page 3.
	/// </summary>
	public void Camp1_In()
	{
		Btn_BackCamp1.gameObject.SetActive (true);
		//-------------- bg 
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.75, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- bg 
		if(SoundsManager.myScript != null)
		{
			SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
		}
		if (MenuManager.myScript.UnlockedLevels > 25) {
			//-------------- DownPanel 
			iTween.MoveTo(DownPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
			//-------------- DownPanel 

			//-------------- LevelStuff 
			iTween.MoveTo(LevelStuff.gameObject, iTween.Hash ("x", 0f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.linear));
			//-------------- LevelStuff 
			//-------------- Mask_Camp1Details 
			iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta.y, "to",435f, "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueCampDet", "oncomplete", "OnTextFadeComplete", "oncompletetarget",this.gameObject ));
			//-------------- Mask_Camp1Details 
			Count_Set = 1;
			Btn_BackSet.sprite = Sprite_ArrowNormal;
			Btn_NextSet.sprite = Sprite_ArrowGlow;
			// For levels 26 to 30 the first five tiles slide in directly, since Camp1_Out left
			// every tile parked at x 2500.
			if (MenuManager.myScript.UnlockedLevels >= 26 && MenuManager.myScript.UnlockedLevels <= 30) 
			{
				for (int i = 0; i < 5; i++) {

					iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", -250 + (125 * i), "time", 0.75f, "islocal", true, "delay", i * 0.1f, "easetype", iTween.EaseType.easeInOutSine));
				}
			}
			else if (MenuManager.myScript.UnlockedLevels >= 31 && MenuManager.myScript.UnlockedLevels <= 35) 
			{
				Count_Set = 1;
				CheckNextSets ();
			}
			else if (MenuManager.myScript.UnlockedLevels >= 36 && MenuManager.myScript.UnlockedLevels <= 40)
			{
				Count_Set = 2;
				CheckNextSets ();
			}
			else if (MenuManager.myScript.UnlockedLevels >= 41 && MenuManager.myScript.UnlockedLevels <= 45) 
			{
				Count_Set = 3;
				CheckNextSets ();
			}
			else if (MenuManager.myScript.UnlockedLevels >= 46 && MenuManager.myScript.UnlockedLevels <= 50)  
			{
				// Counts above 50 match no branch, so Count_Set stays 1 and no tile moves.
				Count_Set = 4;
				CheckNextSets ();
			}

		} else {
			// Ttl and CampLock jump to x 0 with zero duration, and no tiles are moved.
			iTween.MoveTo(Ttl.gameObject, iTween.Hash ("x", 0f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

			iTween.MoveTo(CampLock.gameObject, iTween.Hash ("x", 0f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		}


		// BG_Camp1 fades in whether or not the campaign has more than 25 levels unlocked.
		BG_Camp1.GetComponent<AlphaScript>().AlphaValue = 1;
		BG_Camp1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG_Camp1.GetComponent<AlphaScript>().AlphFade();
	}

	/// <summary>
	/// Resets to page 1 and its dot, and parks all 25 tiles at x 2500 at once, so the next
	/// Camp1_In starts from off screen.
	/// </summary>
	public void Camp1_Out()
	{
		Btn_BackCamp1.gameObject.SetActive (false);
		//-------------- bg 
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- bg 

		//-------------- DownPanel 
		iTween.MoveTo(DownPanel.gameObject, iTween.Hash ("x", -2500, "time", 0.1, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- DownPanel 

		//-------------- LevelStuff 
		iTween.MoveTo(LevelStuff.gameObject, iTween.Hash ("x", 2500f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.linear));
		//-------------- LevelStuff 

		//-------------- Mask_Camp1Details 
		iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta.y, "to",0, "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueCampDet", "oncomplete", "OnTextFadeComplete", "oncompletetarget",this.gameObject ));
		//-------------- Mask_Camp1Details 


		iTween.MoveTo(CampLock.gameObject, iTween.Hash ("x", -2500f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		Count_Set = 1;
		CheckDots ();
		for (int i = 0; i < 25; i++) {
			iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		}


		BG_Camp1.GetComponent<AlphaScript>().AlphaValue = 0;
		BG_Camp1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG_Camp1.GetComponent<AlphaScript>().AlphFade();
	}

	/// <summary>
	/// iTween's onupdate target from the ValueTo calls: sets the details mask height to each
	/// tweened value, keeping its width.
	/// </summary>
	void RectValueCampDet(float Value)
	{
		Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta.x, Value);

	}

	/// <summary>
	/// Only refreshes the lock state of all 25 tiles; this campaign fills no detail texts here.
	/// </summary>
	public void CheckSelectedMission()
	{
		for (int i = 0; i < 25; i++) {
			Missions [i].GetComponent<LevelDetails>().CheckLock ();
		}
	}
}
