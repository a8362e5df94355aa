/*
 * Drives a mission-select screen that pages 25 mission entries in five sets of five, using iTween
 * to slide the sets, resize a masked details panel and fade a background. Count_Set (1 to 5) is
 * the page state they all share. CheckNextSets and CheckBackSets animate the current set and its
 * neighbour, then step Count_Set and call CheckDots to light the matching dot. Camp1_In opens the
 * screen with either the mission list (more than 25 levels unlocked) or a lock panel. Camp1_Out
 * closes it after paging back to set 1, and CheckSelectedMission fills the details for
 * MenuManager.SelectedLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tween_Camp2New : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake so other scripts can reach the instance through the class; an instance
	/// that wakes later replaces it.
	/// </summary>
	public static Tween_Camp2New myScript;
	public GameObject Btn_BackCamp1, Ttl, DownPanel, LevelStuff, Mask_Camp1Details;

	public int Count_Set;
	/// <summary>
	/// Needs at least 25 entries; set n (1 to 5) covers indices (n-1)*5 through n*5-1, so set 3 is
	/// Missions[10] to Missions[14].
	/// </summary>
	public GameObject[] Missions;
	/// <summary>
	/// One dot per set; CheckDots reads indices 0 to 4.
	/// </summary>
	public GameObject[] Dots;

	/// <summary>
	/// Arrow images whose sprite is swapped between Sprite_ArrowGlow and Sprite_ArrowNormal as the
	/// page changes.
	/// </summary>
	public Image Btn_NextSet, Btn_BackSet;
	public Sprite Sprite_ArrowGlow, Sprite_ArrowNormal;

	public GameObject BG_Camp1;

	public Sprite MissionIconNrml, MissionIconGlow; 
	public static bool OnlyOnce;

	public Text Mission_Name;
	public Text Mission_Reward1;
	public Text Mission_Reward2;
	public Text Mission_Target;
	public string[] MissionTargetString;
	public GameObject[] Stars;
	public Sprite StarSprites;
	public Sprite StarSpritesGrey;

	public GameObject MissionScroll;

	public GameObject LevelDetailsObj;
	public GameObject Details_AssaultGun;
	public GameObject Details_SniperGun;
	public Text GunTypeName;

	public GameObject CampLock;
	public GameObject Btn_UnlockCmap2Lvls;

	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start () {
		// Starts on set 1, which matches the arrow sprites Camp1_In sets.
		Count_Set = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Activates only the dot at index Count_Set-1 and hides the other four; for example, Count_Set
	/// 2 shows Dots[1].
	/// </summary>
	public void CheckDots()
	{
		for(int i=0;i<5;i++)
		{
			if(Count_Set-1==i)
			{
				Dots[i].gameObject.SetActive(true);
			}
			else
			{
				Dots[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Pages forward by sliding the current set's five missions to local x -2500 and the next set's
	/// five to x = -250+125*k for slot k 0..4 (-250, -125, 0, 125, 250). Each entry starts 0.1 s
	/// after the previous one, giving a staggered 0.75 s move. At set 5 no branch matches, so
	/// nothing moves and Count_Set stays 5.
	/// </summary>
	public void CheckNextSets()
	{
		if(Count_Set==1)
		{
			for(int i=0;i<5;i++)
			{
				// For set 1, i is both the outgoing index and the slot, and the incoming entry is
				// Missions[i+5].
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",-2500,"time",0.75f,"islocal",true,"delay",i*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Missions[i+5].gameObject,iTween.Hash("x",-250+125*i,"time",0.75f,"islocal",true,"delay",i*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set==2)
		{
			for(int i=5;i<10;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",-2500,"time",0.75f,"islocal",true,"delay",(i-5)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				// i-5+10 is the next set's entry in slot i-5, which is indices 10 to 14.
				iTween.MoveTo(Missions[i-5+10].gameObject,iTween.Hash("x",-250+125*(i-5),"time",0.75f,"islocal",true,"delay",(i-5)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set==3)
		{
			for(int i=10;i<15;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",-2500,"time",0.75f,"islocal",true,"delay",(i-10)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Missions[i-10+15].gameObject,iTween.Hash("x",-250+125*(i-10),"time",0.75f,"islocal",true,"delay",(i-10)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set==4)
		{
			for(int i=15;i<20;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",-2500,"time",0.75f,"islocal",true,"delay",(i-15)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Missions[i-15+20].gameObject,iTween.Hash("x",-250+125*(i-15),"time",0.75f,"islocal",true,"delay",(i-15)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			Btn_BackSet.sprite = Sprite_ArrowGlow;
			// Reaching the last set dims the forward arrow; sets 1 to 3 leave that arrow
			// unchanged.
			Btn_NextSet.sprite = Sprite_ArrowNormal;
		}

		// Caps Count_Set at 5 so the set and dot indices stay in range.
		if(Count_Set<5)
		{
			Count_Set++;
			CheckDots();
		}

		// Logs the resulting page to the Unity console.
		print("Count_Set : "+Count_Set);
	}

	/// <summary>
	/// Mirror of CheckNextSets: pushes the current set to local x 2500 and brings the previous set
	/// back into the -250..250 row with the same stagger. At set 1 no branch matches and nothing
	/// moves.
	/// </summary>
	public void CheckBackSets()
	{
		if(Count_Set==5)
		{
			for(int i=20;i<25;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",2500,"time",0.75f,"islocal",true,"delay",(i-20)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				// i-10+5 equals i-5, the entry in the same slot of the previous set; with i 20..24
				// that is Missions[15] to Missions[19].
				iTween.MoveTo(Missions[i-10+5].gameObject,iTween.Hash("x",-250+125*(i-20),"time",0.75f,"islocal",true,"delay",(i -20)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			// Leaving the last set makes the forward arrow glow again.
			Btn_NextSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set==4)
		{
			for(int i=15;i<20;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",2500,"time",0.75f,"islocal",true,"delay",(i-15)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Missions[i-10+5].gameObject,iTween.Hash("x",-250+125*(i-15),"time",0.75f,"islocal",true,"delay",(i -15)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			Btn_NextSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set==3)
		{
			for(int i=10;i<15;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",2500,"time",0.75f,"islocal",true,"delay",(i-10)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Missions[i-10+5].gameObject,iTween.Hash("x",-250+125*(i-10),"time",0.75f,"islocal",true,"delay",(i - 10)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			Btn_NextSet.sprite = Sprite_ArrowGlow;
		}
		else if(Count_Set==2)
		{
			for(int i=5;i<10;i++)
			{
				iTween.MoveTo(Missions[i].gameObject,iTween.Hash("x",2500,"time",0.75f,"islocal",true,"delay",(i-5)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
				iTween.MoveTo(Missions[i-5].gameObject,iTween.Hash("x",-250+125*(i-5),"time",0.75f,"islocal",true,"delay",(i-5)*0.1f,"easetype",iTween.EaseType.easeInOutSine));
			}
			// Arriving at set 1 dims the back arrow, the same state Camp1_In sets.
			Btn_BackSet.sprite = Sprite_ArrowNormal;
		}

		// A floor of 1 keeps Count_Set-1 a valid dot index and lets the loop in Camp1_Out end.
		if(Count_Set>1)
		{
			Count_Set--;
			CheckDots();
		}
	}

	/// <summary>
	/// Opens the screen and resets the arrows to the first-set state. When UnlockedLevels is above
	/// 25 (e.g. 26), it slides in the panel and list, grows the detail mask to 435 over 0.75 s,
	/// enables the scroll after 0.2 s and selects the highest unlocked level. Otherwise only the
	/// title and CampLock snap into place with zero-time moves. In both cases the background fades
	/// to full alpha over 0.25 s.
	/// </summary>
	public void Camp1_In()
	{
		Btn_BackCamp1.gameObject.SetActive(true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

		Btn_BackSet.sprite = Sprite_ArrowNormal;
		Btn_NextSet.sprite = Sprite_ArrowGlow;

		if(MenuManager.myScript.UnlockedLevels>25)
		{
			iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",0,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
			iTween.MoveTo(LevelStuff.gameObject,iTween.Hash("x",0,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.linear));
			RectTransform rt = Mask_Camp1Details.GetComponent<RectTransform>();  
			// Starts from the mask's current height rather than a fixed value; each tweened value
			// goes to RectValueCampDet, which applies it as the height.
			iTween.ValueTo(gameObject,iTween.Hash("from",rt.sizeDelta.y,
				"to",435f,"time",0.75f,"delay",0,"easetype",iTween.EaseType.easeOutElastic,"onupdate","RectValueCampDet","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
			StartCoroutine (ScrollviewCtrl(true,0.2f));
			MenuManager.myScript.MissionSelction(MenuManager.myScript.UnlockedLevels);

			// Scale x of -1 mirrors the button horizontally; y is not given, so it keeps its
			// current value.
			iTween.ScaleTo(Btn_UnlockCmap2Lvls.gameObject,iTween.Hash("x",-1,"time",0.75,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		}
		else
		{
			iTween.MoveTo(Ttl.gameObject,iTween.Hash("x",0,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

			iTween.MoveTo(CampLock.gameObject,iTween.Hash("x",0,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		}

		BG_Camp1.GetComponent<AlphaScript>().AlphaValue = 1;
		BG_Camp1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG_Camp1.GetComponent<AlphaScript>().AlphFade();
	}

	/// <summary>
	/// Waits waitime seconds, then sets the mission scroll's active state; Camp1_In calls it with a
	/// 0.2 s delay to show the scroll, and Camp1_Out with 0 to hide it.
	/// </summary>
	public IEnumerator ScrollviewCtrl(bool State,float waitime)
	{
		yield return new WaitForSeconds(waitime);

		MissionScroll.gameObject.SetActive(State);
	}

	/// <summary>
	/// Closes the screen: the title shrinks in 0.1 s, DownPanel slides to -2500, LevelStuff jumps
	/// to 2500, the mask collapses to height 0, CampLock moves away and the unlock button's x scale
	/// goes to 0.
	/// </summary>
	public void Camp1_Out()
	{
		Btn_BackCamp1.gameObject.SetActive(false);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(DownPanel.gameObject,iTween.Hash("x",-2500,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(LevelStuff.gameObject,iTween.Hash("x",2500,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.linear));
		RectTransform rt = Mask_Camp1Details.GetComponent<RectTransform>();  
		iTween.ValueTo(gameObject,iTween.Hash("from",rt.sizeDelta.y,
			"to",0,"time",0.1f,"delay",0,"easetype",iTween.EaseType.easeOutElastic,"onupdate","RectValueCampDet","oncomplete","OnTextFadeComplete","oncompletetarget",gameObject));
		iTween.MoveTo(CampLock.gameObject,iTween.Hash("x",-2500,"time",0,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_UnlockCmap2Lvls.gameObject,iTween.Hash("x",0,"time",0.1,"islocal",true,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

		// Pages back to set 1, so the next Camp1_In shows the first five missions and the first dot
		// while the arrows show the first-set state.
		while(Count_Set>1)
		{
			CheckBackSets();
		}
		// Fades the background out over 0.25 s, the same duration Camp1_In uses to fade it in.
		BG_Camp1.GetComponent<AlphaScript>().AlphaValue = 0;
		BG_Camp1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		BG_Camp1.GetComponent<AlphaScript>().AlphFade();
		StartCoroutine (ScrollviewCtrl(false,0f));
		// Also collapses the level details popup so it is not left open for the next visit.
		HideLevelDeatils();
	}

	/// <summary>
	/// Scales the details popup in only for an unlocked level; for example, with 6 levels unlocked,
	/// selecting 7 leaves it hidden.
	/// </summary>
	public void ShowLevelDeatils()
	{
		if(MenuManager.SelectedLevel<=MenuManager.myScript.UnlockedLevels)
		{
			iTween.ScaleTo(LevelDetailsObj.gameObject,iTween.Hash("x",1,"y",1,"time",0.25,"islocal",true,"delay",0,"easetype",iTween.EaseType.linear));
		}
	}

	public void HideLevelDeatils()
	{
		iTween.ScaleTo(LevelDetailsObj.gameObject,iTween.Hash("x",0,"y",0,"time",0.15,"islocal",true,"delay",0,"easetype",iTween.EaseType.linear));
	}

	/// <summary>
	/// onupdate target of the ValueTo tweens: writes each value as the mask height and keeps the
	/// current width.
	/// </summary>
	void RectValueCampDet(float Value)
	{
		Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Camp1Details.GetComponent<RectTransform>().sizeDelta.x,Value);
	}

	/// <summary>
	/// Refreshes the lock state of all 25 mission entries, then fills the details panel for
	/// MenuManager.SelectedLevel. That level is 1-based, so level 1 reads index 0 of the reward,
	/// type and star-key tables.
	/// </summary>
	public void CheckSelectedMission()
	{
		for(int i=0;i<25;i++)
		{
			Missions[i].GetComponent<LevelDetails>().CheckLock();
		}

		Mission_Name.text = "Mission "+MenuManager.SelectedLevel;

		// The reward vector's x and y are cast to int, which truncates fractions; 12.9 displays as
		// "12".
		Mission_Reward1.text = ""+(int)LevelDetailsManager.myScript.LevelReward[MenuManager.SelectedLevel-1].x;
		Mission_Reward2.text = ""+(int)LevelDetailsManager.myScript.LevelReward[MenuManager.SelectedLevel-1].y;

		// LevelType 1 shows the assault details; any other value shows the sniper details.
		if(LevelDetailsManager.myScript.LevelType[MenuManager.SelectedLevel-1]==1)
		{
			Details_AssaultGun.gameObject.SetActive(true);
			Details_SniperGun.gameObject.SetActive(false);
			GunTypeName.text = "Assault";
		}
		else
		{
			Details_AssaultGun.gameObject.SetActive(false);
			Details_SniperGun.gameObject.SetActive(true);
			GunTypeName.text = "Sniper";
		}

		// Stars are kept as a PlayerPrefs string under the level's key, and character i being '1'
		// marks star i as earned. GetString returns an empty string for a missing key, and the
		// loop indexes three characters, so the string needs at least three.
		char[] StarArray = PlayerPrefs.GetString(MyGamePrefs.StarCount[MenuManager.SelectedLevel-1]).ToCharArray();

		for(int i=0;i<3;i++)
		{
			// For "101", stars 0 and 2 get full alpha and star 1 is dimmed to 0.2; only the alpha
			// changes, the RGB is kept.
			if(StarArray[i]=='1')
			{
				Stars[i].gameObject.GetComponent<Image>().color = new Color(Stars[i].gameObject.GetComponent<Image>().color.r,Stars[i].gameObject.GetComponent<Image>().color.g,Stars[i].gameObject.GetComponent<Image>().color.b,1f);
			}
			else
			{
				Stars[i].gameObject.GetComponent<Image>().color = new Color(Stars[i].gameObject.GetComponent<Image>().color.r,Stars[i].gameObject.GetComponent<Image>().color.g,Stars[i].gameObject.GetComponent<Image>().color.b,0.2f);
			}
		}
	}

	public void CheckStars()
	{
		
	}
}
