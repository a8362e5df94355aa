/*
 * Pops a panel in or out by scaling it to 1 or to 0 over half a second with an elastic ease,
 * through PopUpIN and PopUpOut reached via the static myScript.
 */
using UnityEngine;

public class Tween_NoMoney : MonoBehaviour 
{
	public static Tween_NoMoney myScript;
	public GameObject PopUpPanel;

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
	public void PopUpIN()
	{
		iTween.ScaleTo (PopUpPanel.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
	public void PopUpOut()
	{
		iTween.ScaleTo (PopUpPanel.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
}
