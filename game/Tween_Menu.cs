/*
 * Animates the main menu's titles, bullet graphic, background and side panels with AlphaScript
 * fades and iTween moves and scales. Menu_In takes one of two paths chosen by the static
 * Is_GameFirst: the first call in a run plays a timed intro of about six seconds with sound and
 * delayed music, and later calls snap everything straight to the same final layout. MenuInNew and
 * Menu_Out are opposites, fading the titles in or out and sliding the panels in or away.
 * MenuInAfterLC restarts the menu music and snaps the titles.
 */
using UnityEngine;

public class Tween_Menu : MonoBehaviour 
{
	public static Tween_Menu myScript;
	public GameObject UpPanel,DownPanel,BG2,AlphaImage,Ttl1,Ttl2,Ttl3,Bullet,Ttl3_33;
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value when the menu object is
	/// recreated. Menu_In clears it once the intro has started.
	/// </summary>
	public static bool Is_GameFirst = true;

	void Awake()
	{
		myScript = this;

	}
	void Start () 
	{
	}
	
	void Update ()
	{
	
	}
	public void Menu_In()
	{
		MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Menu;
		// The first-run path uses each AlphaScript's own settings except BG2, which is set to fade
		// to 0 over 1 s after a 4.5 s delay.
		if (Is_GameFirst) 
		{
			AlphaImage.GetComponent<AlphaScript>().AlphFade();
			Ttl1.GetComponent<AlphaScript>().AlphFade();
			Ttl2.GetComponent<AlphaScript>().AlphFade();
			Ttl3.GetComponent<AlphaScript>().AlphFade();
			Ttl3_33.GetComponent<AlphaScript> ().AlphFade ();
			Bullet.GetComponent<AlphaScript>().AlphFade();
	
			BG2.GetComponent<AlphaScript> ().Delay = 4.5f;
			BG2.GetComponent<AlphaScript> ().AlphaValue = 0f;
			BG2.GetComponent<AlphaScript> ().TimeInSec = 1f;
			BG2.GetComponent<AlphaScript> ().AlphFade ();
			Is_GameFirst = false;
				
			// Intro timing: the titles move and scale into place in short steps from 4 s to 4.3 s,
			// and the panels slide in at 5.2 s over 0.75 s, so the layout is complete near 5.95 s.
			iTween.MoveTo (Ttl1.gameObject, iTween.Hash ("x", 123, "y", 163, "time", 0.25, "islocal", true, "delay", 4, "easetype", iTween.EaseType.easeInOutSine));
			iTween.ScaleTo (Ttl1.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25, "islocal", true, "delay", 4, "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (Ttl2.gameObject, iTween.Hash ("x", 0, "y", 99, "time", 0.25, "islocal", true, "delay", 4.25, "easetype", iTween.EaseType.easeInOutSine));
			iTween.ScaleTo (Ttl2.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25, "islocal", true, "delay", 4.25, "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (Ttl3.gameObject, iTween.Hash ("x", 283, "y", 103, "time", 0.25, "islocal", true, "delay", 4.3, "easetype", iTween.EaseType.easeOutBounce));
			iTween.ScaleTo (Ttl3.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.25, "islocal", true, "delay", 4.3, "easetype", iTween.EaseType.easeOutBounce));
			iTween.MoveTo (Bullet.gameObject, iTween.Hash ("x", 410, "y", 120, "time", 0.25, "islocal", true, "delay", 4.3, "easetype", iTween.EaseType.easeOutBounce));
			iTween.ScaleTo (Bullet.gameObject, iTween.Hash ("x", 0.75, "y", 0.75, "time", 0.25, "islocal", true, "delay", 4.3, "easetype", iTween.EaseType.easeOutBounce));
			// This Bullet move is issued last but has the earlier 2.25 s delay, so it starts
			// before the 4.3 s move to (410, 120).
			iTween.MoveTo (Bullet.gameObject, iTween.Hash ("x", 323.2, "y", 5.6, "time", 0.25, "islocal", true, "delay", 2.25, "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo (UpPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 5.2, "easetype", iTween.EaseType.easeOutElastic));
			iTween.MoveTo (DownPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 5.2, "easetype", iTween.EaseType.easeOutElastic));

			// The intro sound starts at once, and the menu music is scheduled 3.5 s later through
			// StartBGSound.
			if (SoundsManager.myScript != null) 
			{
				SoundsManager.myScript.Sound_Ttl1.GetComponent<AudioSource>().Play();
			}
			Invoke("StartBGSound",3.5f);
		}
		else
		{
			// Later visits rebuild the intro's end state with zero or 0.1 s fades and zero-time
			// tweens at the same targets (123,163), (0,99), (283,103) and (410,120). A change to
			// those positions must be made here, in the intro branch and in MenuInAfterLC.
			// AlphaValue is set only for BG2, so the other fades go to whatever targets their
			// AlphaScripts already hold.
			AlphaImage.GetComponent<AlphaScript>().TimeInSec = 0f;
			AlphaImage.GetComponent<AlphaScript>().Delay = 0f;
			AlphaImage.GetComponent<AlphaScript>().AlphFade();
			
			Ttl1.GetComponent<AlphaScript>().TimeInSec = 0.1f;
			Ttl1.GetComponent<AlphaScript>().Delay = 0.1f;
			Ttl1.GetComponent<AlphaScript>().AlphFade();
			
			Ttl2.GetComponent<AlphaScript>().Delay = 0f;
			Ttl2.GetComponent<AlphaScript>().TimeInSec = 0.1f;
			Ttl2.GetComponent<AlphaScript>().AlphFade();
			
			Ttl3.GetComponent<AlphaScript>().Delay = 0f;
			Ttl3.GetComponent<AlphaScript>().TimeInSec = 0.1f;
			Ttl3.GetComponent<AlphaScript>().AlphFade();

			Ttl3_33.GetComponent<AlphaScript>().Delay = 0f;
			Ttl3_33.GetComponent<AlphaScript>().TimeInSec = 0f;
			Ttl3_33.GetComponent<AlphaScript>().AlphFade();
			
			BG2.GetComponent<AlphaScript> ().Delay = 0f;
			BG2.GetComponent<AlphaScript> ().AlphaValue = 0f;
			BG2.GetComponent<AlphaScript> ().TimeInSec = 0f;
			BG2.GetComponent<AlphaScript> ().AlphFade ();
			Bullet.GetComponent<AlphaScript>().Delay = 0f;
			Bullet.GetComponent<AlphaScript>().TimeInSec = 0.1f;
			Bullet.GetComponent<AlphaScript>().AlphFade();
			
			iTween.MoveTo (Ttl1.gameObject, iTween.Hash ("x", 123, "y", 163, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
			iTween.ScaleTo (Ttl1.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (Ttl2.gameObject, iTween.Hash ("x", 0, "y", 99, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
			iTween.ScaleTo (Ttl2.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
			
			iTween.MoveTo (Ttl3.gameObject, iTween.Hash ("x", 283, "y", 103, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
			iTween.ScaleTo (Ttl3.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
			iTween.MoveTo (Bullet.gameObject, iTween.Hash ("x", 410, "y", 120, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
			iTween.ScaleTo (Bullet.gameObject, iTween.Hash ("x", 0.75, "y", 0.75, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
			
			// Only the panels still animate, sliding in after 0.2 s.
			iTween.MoveTo (UpPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.easeOutElastic));
			iTween.MoveTo (DownPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
	/// <summary>
	/// Menu_In calls this method by name through Invoke, so renaming it breaks that call. It plays
	/// music only when a SoundsManager exists.
	/// </summary>
	public void StartBGSound()
	{
		if (SoundsManager.myScript != null)
		{
			SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Undoes Menu_Out: BG2 fades to 0, the titles and bullet fade to 1 over 0.25 s, and both
	/// panels return to x = 0. AlphaImage and Ttl3_33 are changed neither here nor in Menu_Out.
	/// </summary>
	public void MenuInNew()
	{
		MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Menu;
		BG2.GetComponent<AlphaScript> ().Delay = 0f;
		BG2.GetComponent<AlphaScript> ().AlphaValue = 0f;
		BG2.GetComponent<AlphaScript> ().TimeInSec = 0.25f;
		BG2.GetComponent<AlphaScript> ().AlphFade ();
		
		Ttl1.GetComponent<AlphaScript>().Delay = 0f;
		Ttl1.GetComponent<AlphaScript>().AlphaValue = 1f;
		Ttl1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Ttl1.GetComponent<AlphaScript>().AlphFade();
		
		Ttl2.GetComponent<AlphaScript>().Delay = 0f;
		Ttl2.GetComponent<AlphaScript>().AlphaValue = 1f;
		Ttl2.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Ttl2.GetComponent<AlphaScript>().AlphFade();
		
		Ttl3.GetComponent<AlphaScript>().Delay = 0f;
		Ttl3.GetComponent<AlphaScript>().AlphaValue = 1f;
		Ttl3.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Ttl3.GetComponent<AlphaScript>().AlphFade();
		
		Bullet.GetComponent<AlphaScript>().Delay = 0f;
		Bullet.GetComponent<AlphaScript>().AlphaValue = 1f;
		Bullet.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Bullet.GetComponent<AlphaScript>().AlphFade();

		iTween.MoveTo (UpPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (DownPanel.gameObject, iTween.Hash ("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
	/// <summary>
	/// Stops all sounds before starting the menu music so they don't overlap, then snaps AlphaImage
	/// and the titles to the final menu layout. Only UpPanel slides, to x = 308.55 rather than 0;
	/// DownPanel and GameAtPage are left unchanged.
	/// </summary>
	public void MenuInAfterLC()
	{
		if (SoundsManager.myScript != null) 
		{
			SoundsManager.myScript.StopAllSounds ();
		
		}
		StartBGSound ();

		AlphaImage.GetComponent<AlphaScript>().TimeInSec = 0f;
		AlphaImage.GetComponent<AlphaScript>().Delay = 0f;
		AlphaImage.GetComponent<AlphaScript>().AlphFade();
		
		iTween.MoveTo (Ttl1.gameObject, iTween.Hash ("x", 123, "y", 163, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.ScaleTo (Ttl1.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo (Ttl2.gameObject, iTween.Hash ("x", 0, "y", 99, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		iTween.ScaleTo (Ttl2.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo (Ttl3.gameObject, iTween.Hash ("x", 283, "y", 103, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Ttl3.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (Bullet.gameObject, iTween.Hash ("x", 410, "y", 120, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Bullet.gameObject, iTween.Hash ("x", 0.75, "y", 0.75, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo (UpPanel.gameObject, iTween.Hash ("x", 308.55f, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
	/// <summary>
	/// Value is the x that UpPanel slides to, so callers choose where it parks, while DownPanel
	/// always leaves to x = 2500. BG2 fades to 1 and the titles and bullet fade to 0 over 0.25 s,
	/// the reverse of MenuInNew.
	/// </summary>
	public void Menu_Out(float Value)
	{
		BG2.GetComponent<AlphaScript> ().Delay = 0f;
		BG2.GetComponent<AlphaScript> ().AlphaValue = 1f;
		BG2.GetComponent<AlphaScript> ().TimeInSec = 0.25f;
		BG2.GetComponent<AlphaScript> ().AlphFade ();
		
		Ttl1.GetComponent<AlphaScript>().Delay = 0f;
		Ttl1.GetComponent<AlphaScript>().AlphaValue = 0f;
		Ttl1.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Ttl1.GetComponent<AlphaScript>().AlphFade();
		
		Ttl2.GetComponent<AlphaScript>().Delay = 0f;
		Ttl2.GetComponent<AlphaScript>().AlphaValue = 0f;
		Ttl2.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Ttl2.GetComponent<AlphaScript>().AlphFade();
		
		Ttl3.GetComponent<AlphaScript>().Delay = 0f;
		Ttl3.GetComponent<AlphaScript>().AlphaValue = 0f;
		Ttl3.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Ttl3.GetComponent<AlphaScript>().AlphFade();
		
		Bullet.GetComponent<AlphaScript>().Delay = 0f;
		Bullet.GetComponent<AlphaScript>().AlphaValue = 0f;
		Bullet.GetComponent<AlphaScript>().TimeInSec = 0.25f;
		Bullet.GetComponent<AlphaScript>().AlphFade();

		iTween.MoveTo (UpPanel.gameObject, iTween.Hash ("x", Value, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (DownPanel.gameObject, iTween.Hash ("x", 2500, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
}
