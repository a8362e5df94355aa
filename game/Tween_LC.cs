/*
 * Runs the level-complete screen as a timed chain. Start calls Lc_In, which plays the completion
 * sound and animates the circle, title, frames and stars in. Four seconds later an Invoke runs
 * Lc_Out, which clears them and at once calls Reward_IN. Reward_IN slides four stat panels in one
 * after another and starts a count from 0 for each figure, using values read from GameManager,
 * LevelDetailsManager and LevelManager. Each count names a Tween* method that iTween calls on
 * every step to write the figure into its Text, and the last of these also brings in the bottom
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tween_LC : MonoBehaviour 
{
	public static Tween_LC myScript;
	public GameObject Bg,Ttl1,CircleObj,Circle,UpFrame,DownFrame;
	public GameObject[] StarsGrey;
	public GameObject[] StarsGold;
	public GameObject Panel_HS,Panel_Accu,Panel_TK,Panel_TR,DownBar,Ttl2;
	public GameObject[] Lines;
	public Text Text_HS,Text_Accu,Text_TK,Text_TR1,Text_TR2;
	/// <summary>
	/// Sets every counter text to zero, so the panels show 0 (and 0% for accuracy) until their
	/// delayed counts begin in Reward_IN.
	/// </summary>
	void Awake()
	{
		myScript = this;
		Text_HS.text = "0";
		Text_Accu.text = "0%";
		Text_TK.text = "0";
		Text_TR1.text = "0";
		Text_TR2.text = "0";
	}
	void Start () 
	{
		Lc_In ();
	}
	
	void Update ()
	{
	
	}
	public void Lc_In()
	{
		if (SoundsManager.myScript != null) 
		{
			SoundsManager.myScript.StopAllSounds ();
			SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().Play();
		}
		// AlphaScript settings are assigned before AlphFade is called, so the circle fades to full
		// opacity over 0.5 s while the scale tween grows it to 1 over the same half second.
		Circle.GetComponent<AlphaScript> ().AlphaValue = 1f;
		Circle.GetComponent<AlphaScript> ().TimeInSec = 0.5f;
		Circle.GetComponent<AlphaScript> ().AlphFade ();

		iTween.ScaleTo (Circle.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Ttl1.gameObject, iTween.Hash ("x", 1.75, "y", 1.6, "time", 0.75, "islocal", true, "delay", 0.25, "easetype", iTween.EaseType.easeInOutElastic));
		// The frames slide vertically to +163 and -163 in local space, and Lc_Out later sends them
		// to +1500 and -1500.
		iTween.MoveTo (UpFrame.gameObject, iTween.Hash ("y", 163, "time", 0.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (DownFrame.gameObject, iTween.Hash ("y", -163, "time", 0.5, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.linear));

		// The loop runs to StarsGrey.Length but also indexes StarsGold, so StarsGold needs at
		// least as many entries. ScaleFrom starts each gold star at scale 10 and bounces it back
		// to its current scale after 0.25 s.
		for (int i = 0; i < StarsGrey.Length; i++) 
		{
			StarsGrey [i].gameObject.SetActive (true);
			iTween.ScaleFrom (StarsGold [i].gameObject, iTween.Hash ("x", 10, "y", 10, "time", 0.75, "islocal", true, "delay", 0.25, "easetype", iTween.EaseType.easeOutBounce));
		}
		// The reward screen depends on this delayed call, because Lc_Out runs four seconds later
		// and itself calls Reward_IN.
		Invoke ("Lc_Out",4f);
	}
	public void Lc_Out()
	{
		// Reverses Lc_In quickly: the circle fades and shrinks to 0 in 0.1 s while the frames
		// leave over 0.5 s. Reward_IN is started at the end without waiting for these tweens.
		Circle.GetComponent<AlphaScript> ().AlphaValue = 0f;
		Circle.GetComponent<AlphaScript> ().TimeInSec = 0.1f;
		Circle.GetComponent<AlphaScript> ().AlphFade ();

		iTween.ScaleTo (Circle.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Ttl1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (UpFrame.gameObject, iTween.Hash ("y", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (DownFrame.gameObject, iTween.Hash ("y", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.linear));
		// Hides both star sets, including any gold stars switched on by OnStar1, OnStar2 or
		// OnStar3.
		for (int i = 0; i < StarsGrey.Length; i++) 
		{
			StarsGrey [i].gameObject.SetActive (false);
			StarsGold [i].gameObject.SetActive (false);
		}
		Reward_IN ();
	}
	/// <summary>
	/// Each OnStar method activates one fixed gold star (index 0, 1 or 2), so StarsGold must hold
	/// at least three entries for all three to work.
	/// </summary>
	void OnStar1()
	{
		StarsGold[0].gameObject.SetActive(true);
	}
	void OnStar2()
	{
		StarsGold[1].gameObject.SetActive(true);
	}
	void OnStar3()
	{
		StarsGold[2].gameObject.SetActive(true);
	}
	public void Reward_IN()
	{
		if (SoundsManager.myScript != null) 
		{
			SoundsManager.myScript.StopAllSounds ();
			SoundsManager.myScript.Sound_GO.GetComponent<AudioSource>().Play();
		}
		// Lines[0] and Lines[1] are turned on together with the title, so Lines needs at least two
		// entries.
		iTween.ScaleTo (Ttl2.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutElastic));
		Lines [0].gameObject.SetActive (true);
		Lines [1].gameObject.SetActive (true);
		// Panels follow a 0.75 s stagger. Each slides to x = 0 over 0.5 s, then at its own delay
		// plus 0.75 s snaps in 0.1 s to scale 1 and to its row y (145, 90, 35, -20, rows 55
		// apart). With delays of 0, 0.75, 1.5 and 2.25 s, the panels settle at 0.75, 1.5, 2.25 and
		// 3 s, each as the next one starts.
		iTween.MoveTo (Panel_HS.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Panel_HS.gameObject, iTween.Hash ("y", 145, "time", 0.1, "islocal", true, "delay", 0.75, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (Panel_HS.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.1, "islocal", true, "delay", 0.75, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Panel_Accu.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 0.75, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Panel_Accu.gameObject, iTween.Hash ("y", 90, "time", 0.1, "islocal", true, "delay", 1.5, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (Panel_Accu.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.1, "islocal", true, "delay", 1.5, "easetype", iTween.EaseType.linear));

		iTween.MoveTo (Panel_TK.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 1.5, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Panel_TK.gameObject, iTween.Hash ("y", 35, "time", 0.1, "islocal", true, "delay", 2.25, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (Panel_TK.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.1, "islocal", true, "delay", 2.25, "easetype", iTween.EaseType.linear));

		iTween.MoveTo (Panel_TR.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 2.25, "easetype", iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Panel_TR.gameObject, iTween.Hash ("y", -20, "time", 0.1, "islocal", true, "delay", 3, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (Panel_TR.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.1, "islocal", true, "delay", 3, "easetype", iTween.EaseType.linear));

		// The reward table is indexed by scene: in 1_AbandonedCity the entry is SelectedLevel - 1,
		// elsewhere SelectedLevel + 24. For SelectedLevel 3 that is entry 2 or entry 27. The first
		// reward is the entry's x cut to int. The second adds 100 per headshot to y before the
		// cut, so y 500 with 4 headshots gives 900.
		if (Application.loadedLevelName == "1_AbandonedCity") {
			SetHS (GameManager.myScript.HeadShotCount);
			SetAccu (GameManager.myScript.Accuracy);
			SetKT (GameManager.myScript.TotalKills);
			SetTR1 ((int)LevelDetailsManager.myScript.LevelReward [LevelManager.myScript.SelectedLevel - 1].x);
			SetTR2 ((int)(LevelDetailsManager.myScript.LevelReward [LevelManager.myScript.SelectedLevel - 1].y + GameManager.myScript.HeadShotCount * 100));
		} else {
			SetHS (GameManager.myScript.HeadShotCount);
			SetAccu (GameManager.myScript.Accuracy);
			SetKT (GameManager.myScript.TotalKills);
			SetTR1 ((int)LevelDetailsManager.myScript.LevelReward [LevelManager.myScript.SelectedLevel+(25) - 1].x);
			SetTR2 ((int)(LevelDetailsManager.myScript.LevelReward [LevelManager.myScript.SelectedLevel+(25) - 1].y + GameManager.myScript.HeadShotCount * 100));

		}

		// The ad, rating and share calls, the achievement check and the leaderboard push run only
		// when an AdsManager instance exists. Here the level number comes from PlayerPrefs rather
		// than LevelManager, and the leaderboard gets the value saved under MyGamePrefs.TotalCash.
		if (AdsManager.Instance != null)
		{
			print("level addddd LevelComp-------------------");
			AdsManager.Instance.SetStatus(ReachedPage.LevelComplete, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
			AdsManager.Instance.ShowRateDialog(PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel)); 
			AdsManager.Instance.ShowShareDialog(PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
			
			AchievementUnlocker.myScript.CheckAch_Unlock();
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt(MyGamePrefs.TotalCash), null);
		}
	}
	/// <summary>
	/// Each Set* method starts a 0.25 s linear count from 0 to Value, and iTween calls the named
	/// Tween* method at each step. Delays of 0.5, 1.25, 2 and 2.75 s make each count run from a
	/// quarter second before its panel settles until the moment it does.
	/// </summary>
	void SetHS(int Value)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", Value, "time", 0.25f, "delay", 0.5, "easetype", iTween.EaseType.linear, "onupdate", "TweenHS", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
	}	
	void SetAccu(float Value)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", Value, "time", 0.25f, "delay", 1.25, "easetype", iTween.EaseType.linear, "onupdate", "TweenAccu", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
	}	
	void SetKT(int Value)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", Value, "time", 0.25f, "delay", 2, "easetype", iTween.EaseType.linear, "onupdate", "TweenTK", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
	}	
	void SetTR1(int Value)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", Value, "time", 0.25f, "delay", 2.75, "easetype", iTween.EaseType.linear, "onupdate", "TweenTR1", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
	}	
	/// <summary>
	/// Uses the same 2.75 s delay as SetTR1, so both reward figures count together.
	/// </summary>
	void SetTR2(int Value)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", Value, "time", 0.25f, "delay", 2.75, "easetype", iTween.EaseType.linear, "onupdate", "TweenTR2", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
	}	
	void TweenHS(int value)
	{
		Text_HS.text = string.Empty + value;
	}	
	/// <summary>
	/// Adds a percent sign, keeping the 0% format that Awake sets.
	/// </summary>
	void TweenAccu(int value)
	{
		Text_Accu.text = string.Empty + value + "%";
	}	
	void TweenTK(int value)
	{
		Text_TK.text = string.Empty + value;
	}	
	void TweenTR1(int value)
	{
		Text_TR1.text = string.Empty + value;
	}	
	/// <summary>
	/// The DownBar slide is issued from this step callback, so it begins only once the last reward
	/// count is running (after its 2.75 s delay) and is requested again on every step.
	/// </summary>
	void TweenTR2(int value)
	{
		Text_TR2.text = string.Empty + value;
		iTween.MoveTo (DownBar.gameObject, iTween.Hash ("x", 0, "time", 0.5, "islocal", true, "delay", 0.35, "easetype", iTween.EaseType.easeInOutElastic));
	}	
}
