/*
 * Animates the store screen in and out. Store_In records the Store page, shows the back button,
 * grows the title, slides DownPanel in and tweens the Mask_Store height from 0 to 322. Store_Out
 * reverses each of these over a shorter time.
 */
using UnityEngine;

public class Tween_Store : MonoBehaviour
{
    public static Tween_Store myScript;

    public GameObject Ttl;
    public GameObject Btn_BackStore;
    public GameObject Mask_Store;
    public GameObject DownPanel;

    // Use this for initialization
    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region Method section
    /// <summary>
    /// The mask tween here always starts at 0 rather than at the current height, so calling it
    /// while already open restarts the grow from nothing.
    /// </summary>
    public void Store_In()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
        }

        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Store;

        Btn_BackStore.gameObject.SetActive(true);
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", (0f), "to", (322f), "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValue", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Slides the panel out to the left at local x -2500, taking 0.25 s, and collapses the mask
    /// from 322 to 0 over 0.1 s with an ease-in elastic curve.
    /// </summary>
    public void Store_Out()
    {
        Btn_BackStore.gameObject.SetActive(false);
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", -2500, "time", 0.25, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", (322f), "to", (0), "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeInElastic, "onupdate", "RectValue", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Receives each tweened height by its "onupdate" name and replaces only the y of sizeDelta.
    /// </summary>
    void RectValue(float Value)
    {
        Mask_Store.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Store.GetComponent<RectTransform>().sizeDelta.x, Value);
    }

    #endregion
}
