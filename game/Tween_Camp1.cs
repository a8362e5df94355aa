/*
 * Drives the first campaign's mission-select screen with iTween. Camp1_In and Camp1_Out tween Ttl,
 * DownPanel, LevelStuff, the details mask and the unlock button on or off screen, fade BG_Camp1,
 * and use the ScrollviewCtrl coroutine to toggle the mission scroll view. The 25 mission tiles are
 * paged five at a time: CheckNextSets and CheckBackSets slide the current five out and the
 * neighbouring five into the row, then step the shared Count_Set page counter and call CheckDots
 * to light the matching dot. CheckSelectedMission fills the detail texts, gun icon and star
 * opacities for the selected level, and ShowLevelDeatils scales that panel in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tween_Camp1 : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the latest instance, so other scripts reach this screen as
	/// Tween_Camp1.myScript.
	/// </summary>
	public static Tween_Camp1 myScript;
	public GameObject Btn_BackCamp1;
	public GameObject Ttl;
	public GameObject DownPanel;
	public GameObject LevelStuff;
	public GameObject Mask_Camp1Details;

	/// <summary>
	/// Current page of mission tiles, 1-based from 1 to 5; page p shows Missions[5*(p-1)] through
	/// Missions[5*p-1]. Start resets it to 1, overriding any inspector value.
	/// </summary>
	public int Count_Set;
	/// <summary>
	/// Must hold at least 25 tiles, since paging and CheckSelectedMission index up to 24.
	/// </summary>
	public GameObject[] Missions;
	/// <summary>
	/// One dot per page; CheckDots touches indexes 0 to 4.
	/// </summary>
	public GameObject[] Dots;
	public Image Btn_NextSet,Btn_BackSet;

	public Sprite Sprite_ArrowGlow, Sprite_ArrowNormal;
	public GameObject BG_Camp1;


	public Sprite MissionIconNrml, MissionIconGlow;

	public static bool OnlyOnce;

	//deiails about Mission = Val
	public Text Mission_Name,Mission_Reward1, Mission_Reward2, Mission_Target;
	public string[] MissionTargetString;

	//Stars = Image
	public GameObject[] Stars;
	public Sprite StarSprites;
	public Sprite StarSpritesGrey;

	public GameObject MissionScroll;
	public GameObject LevelDetailsObj;
	public GameObject Details_AssaultGun,Details_SniperGun;
	public Text GunTypeName;

	public GameObject Btn_UnlockCmap1Lvls;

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
	/// Activates only the dot at index Count_Set - 1 and hides the other four, e.g. page 3 shows
	/// Dots[2]; a Count_Set outside 1 to 5 hides them all.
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
	/// Advances one page: the five visible tiles slide to x -2500 and the next five slide into x
	/// -250, -125, 0, 125, 250 (-250 + 125*i). Each tile starts 0.1 s after the previous one, so
	/// the fifth starts at 0.4 s and lands at 1.15 s. On page 5 no tiles move and the counter stays
	/// put; only the log line runs.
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
			// Moving onto page 5, the last, so the next arrow loses its glow.
			Btn_NextSet.sprite = Sprite_ArrowNormal;

		}
		// Capped at 5 so repeated taps on the last page cannot run past the 25 tiles.
		if(Count_Set < 5)
		{
			Count_Set++; CheckDots();
		}
		print ("Count_Set : " + Count_Set);
	}

	/// <summary>
	/// Mirror of CheckNextSets: the visible five slide right to x 2500 and the previous five return
	/// to the -250 to 250 row. For example, from page 4 tiles 15-19 leave and tiles 10-14 return.
	/// Page 1 moves nothing and keeps the counter at 1.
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
			Btn_NextSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set == 3)
		{
			for (int i = 10; i < 15; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500, "time", 0.75f, "islocal", true, "delay", (i-10) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-10 + 5].gameObject, iTween.Hash ("x", -250 + (125 * (i-10)), "time", 0.75f, "islocal", true, "delay", (i-10) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
			Btn_NextSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set == 2)
		{
			for (int i = 5; i < 10; i++) {
				iTween.MoveTo (Missions [i].gameObject, iTween.Hash ("x", 2500, "time", 0.75f, "islocal", true, "delay", (i-5) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

				iTween.MoveTo (Missions [i-5].gameObject, iTween.Hash ("x", -250 + (125 * (i-5)), "time", 0.75f, "islocal", true, "delay", (i-5) * 0.1f, "easetype", iTween.EaseType.easeInOutSine));

			}
			// Landing on page 1, where there is nothing further back, so the back arrow stops
			// glowing.
			Btn_BackSet.sprite = Sprite_ArrowNormal;
		}
		if (Count_Set > 1) {
			Count_Set--; CheckDots();
		}


	}




	/// <summary>
	/// Shows the screen. It plays a reload sound if a SoundsManager exists and enables the back
	/// button. Elastic 0.75 s tweens scale Ttl and move DownPanel to x 0, LevelStuff jumps to x 0
	/// instantly, the details mask grows to 435 high, and BG_Camp1 fades. The scroll view is
	/// enabled 0.2 s later by ScrollviewCtrl.
	/// </summary>
	public void Camp1_In()
	{
		if(SoundsManager.myScript != null)
		{
			SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
		}

		Btn_BackCamp1.gameObject.SetActive (true);
		//-------------- bg 
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.75, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- bg 

		//-------------- DownPanel 
		iTween.MoveTo(DownPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- DownPanel 

		//-------------- LevelStuff 
		iTween.MoveTo(LevelStuff.gameObject, iTween.Hash ("x", 0f, "time", 0.0f, "islocal", true , "delay", 0, "easetype", iTween.EaseType.linear));
		//-------------- LevelStuff 
		//-------------- Mask_Camp1Details 
		iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta.y, "to",435f, "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueCampDet", "oncomplete", "OnTextFadeComplete", "oncompletetarget",this.gameObject ));
		//-------------- Mask_Camp1Details 


		//-------------- Btn_UnlockCmap1Lvls 
		iTween.ScaleTo(Btn_UnlockCmap1Lvls.gameObject, iTween.Hash ("x", -1f, "time", 0.75, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- Btn_UnlockCmap1Lvls 
		Btn_BackSet.sprite = Sprite_ArrowNormal;
		// Arrows are set for the first page, which Camp1_Out returns to before the screen is
		// hidden.
		Btn_NextSet.sprite = Sprite_ArrowGlow;

		// Picks this campaign's highest unlocked mission, at most 25, before the screen is shown.
		MenuManager.myScript.MissionSelction(Mathf.Min(MenuManager.myScript.UnlockedLevels, 25));

		// The target value and time are assigned before AlphFade is called; Camp1_Out repeats
		// these steps with AlphaValue 0.
		BG_Camp1.GetComponent<AlphaScript>().AlphaValue = 1;
		BG_Camp1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG_Camp1.GetComponent<AlphaScript>().AlphFade();

		StartCoroutine (ScrollviewCtrl (true, 0.2f));
	}

	/// <summary>
	/// Waits waitime seconds, then shows or hides the mission scroll view; Camp1_In uses a 0.2 s
	/// wait and Camp1_Out none.
	/// </summary>
	public IEnumerator ScrollviewCtrl(bool State, float waitime)
	{

		yield return new WaitForSeconds (waitime);
		MissionScroll.gameObject.SetActive (State);

	}

	/// <summary>
	/// Hides the screen with short 0.1 s tweens: Ttl scaled to 0, DownPanel moved to x -2500,
	/// LevelStuff jumped to x 2500, the details mask shrunk to 0 high and the unlock button's x
	/// scale set to 0. Afterwards BG_Camp1 fades, the scroll view is disabled and the details panel
	/// is hidden.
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


		//-------------- Btn_UnlockCmap1Lvls 
		iTween.ScaleTo(Btn_UnlockCmap1Lvls.gameObject, iTween.Hash ("x", 0f, "time", 0.1, "islocal", true , "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		//-------------- Btn_UnlockCmap1Lvls 

		// Pages back to set 1, so the next Camp1_In shows the first five missions and the first dot.
		while (Count_Set > 1) {
			// Each call lowers Count_Set by one until it reaches 1, so the loop ends after at most
			// four passes; all their tile tweens start in this same frame.
			CheckBackSets ();
		}

		BG_Camp1.GetComponent<AlphaScript>().AlphaValue = 0;
		BG_Camp1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG_Camp1.GetComponent<AlphaScript>().AlphFade();

		StartCoroutine (ScrollviewCtrl (false, 0f));
		HideLevelDeatils ();
	}

	/// <summary>
	/// Opens the details panel with a 0.25 s linear scale to 1 and a page sound, but only when the
	/// selected level is not above the unlocked count. For example, with 7 unlocked, selecting
	/// level 8 does nothing.
	/// </summary>
	public void ShowLevelDeatils()
	{
		if (MenuManager.SelectedLevel <= MenuManager.myScript.UnlockedLevels) {
			iTween.ScaleTo (LevelDetailsObj.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25, "islocal", true , "delay", 0, "easetype", iTween.EaseType.linear));
			if(SoundsManager.myScript != null)
			{
				SoundsManager.myScript.Sound_PageTrans.GetComponent<AudioSource>().Play();
			}
		}
	}

	/// <summary>
	/// Scales the panel to 0 over 0.15 s, whether or not it was open.
	/// </summary>
	public void HideLevelDeatils()
	{
		iTween.ScaleTo (LevelDetailsObj.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.15, "islocal", true , "delay", 0, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Callback named in the ValueTo hashes of Camp1_In and Camp1_Out. iTween calls it on each step
	/// with the tweened value, which becomes the mask's height while its width is kept, growing to
	/// 435 on entry and shrinking to 0 on exit.
	/// </summary>
	void RectValueCampDet(float Value)
	{
		Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta.x, Value);

	}



	/// <summary>
	/// Refreshes the lock look of all 25 tiles, then fills the details for
	/// MenuManager.SelectedLevel. That value is 1-based, so level 3 reads entry 2 of LevelReward,
	/// LevelType and StarCount.
	/// </summary>
	public void CheckSelectedMission()
	{
		for (int i = 0; i < 25; i++) {
			Missions [i].GetComponent<LevelDetails>().CheckLock ();
		}

		//details about Mission = Val
		Mission_Name.text = "Mission " + ( MenuManager.SelectedLevel);
		print("MenuManager.SelectedLevel - 1 : " + (MenuManager.SelectedLevel - 1));
		// The two rewards come from the x and y parts of the level's reward entry, cast to int,
		// which drops any fraction.
		Mission_Reward1.text = ""+ (int)LevelDetailsManager.myScript.LevelReward [MenuManager.SelectedLevel - 1].x;
		Mission_Reward2.text = ""+ (int)LevelDetailsManager.myScript.LevelReward [MenuManager.SelectedLevel - 1].y;

		// Type 1 shows the assault gun; any other value shows the sniper gun.
		if(LevelDetailsManager.myScript.LevelType [MenuManager.SelectedLevel - 1] == 1)
		{
			Details_AssaultGun.gameObject.SetActive (true);
			Details_SniperGun.gameObject.SetActive (false);
			GunTypeName.text = "Assault";

		}
		else
		{
			Details_AssaultGun.gameObject.SetActive (false);
			Details_SniperGun.gameObject.SetActive (true);
			GunTypeName.text = "Sniper";
		}

		// The saved star value is read one character per star; each of the first three characters
		// must be present, or StarArray[i] fails when the string has fewer than 3.
		char[] StarArray = PlayerPrefs.GetString (MyGamePrefs.StarCount [MenuManager.SelectedLevel -1]).ToCharArray();
		for (int i = 0; i < 3; i++) {
			// A '1' keeps the star fully opaque; any other character dims it to alpha 0.2 while
			// keeping its colour.
			if (StarArray [i] == '1') {
				Stars [i].gameObject.GetComponent<Image> ().color = new Color (Stars [i].gameObject.GetComponent<Image> ().color.r, Stars [i].gameObject.GetComponent<Image> ().color.g, Stars [i].gameObject.GetComponent<Image> ().color.b, 1f);

			} else {
				Stars [i].gameObject.GetComponent<Image> ().color = new Color (Stars [i].gameObject.GetComponent<Image> ().color.r, Stars [i].gameObject.GetComponent<Image> ().color.g, Stars [i].gameObject.GetComponent<Image> ().color.b, 0.2f);
			}
		}

	}

	public void CheckStars()
	{
	}







}
