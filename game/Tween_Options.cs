/*
 * Animates the options screen, where Audio, Language, About, Credits and Help sections share one
 * sliding bottom panel and at most one is open at a time. Each `_In` method collapses the other
 * sections, records the page in `MenuManager.myScript.GameAtPage`, shows the back button and
 * tweens in its own title and mask. Options_Out returns to the main menu by sliding the panel away
 * and collapsing every section. Mask heights are driven by iTween `ValueTo` tweens that call a
 * `RectValueMask...` method each frame by its string name.
 */
using UnityEngine;

public class Tween_Options : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance, so other scripts can call the
    /// transitions without holding a reference.
    /// </summary>
    public static Tween_Options myScript;

    /// <summary>
    /// Every `_In` method turns this back button on; only Options_Out turns it off again.
    /// </summary>
    public GameObject Btn_BackOpt;


    #region Audio Groups
    public GameObject Ttl_Audio;
    /// <summary>
    /// Only the height of this RectTransform is tweened; its width stays whatever the scene sets.
    /// </summary>
    public GameObject Mask_Audio;
    #endregion


    #region Language Groups
    /// <summary>
    /// Shared by all five sections: each `_In` slides it to local x 0 and Options_Out pushes it to
    /// local x 2500.
    /// </summary>
    public GameObject DownPanel;
    public GameObject Ttl_Language;
    public GameObject Mask_Language;
    #endregion


    #region About Groups
    public GameObject Ttl_About;
    public GameObject Mask_About;
    #endregion

    #region Credits Groups
    public GameObject Ttl_Credits;
    public GameObject Mask_Credits;
    #endregion

    #region Help Groups
    public GameObject Ttl_Help;
    public GameObject Mask_Help;
    #endregion

    // Use this for initialization
    void Awake()
    {
        // Assigned in Awake rather than Start, so other scripts' Start methods can already reach
        // it.
        myScript = this;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    #region Transition Methods
    /// <summary>
    /// Opens the Audio section: plays the reload sound, closes the four other sections, records the
    /// Audio page, then grows the title and mask over 0.75 s.
    /// </summary>
    public void Audio_In()
    {
        // The sound manager may not exist in the scene, so the click sound is skipped rather than
        // throwing.
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
        }

        // The other sections are collapsed first so only this one ends up expanded.
        Language_Out();
        About_Out();
        Credits_Out();
        Help_Out();
        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Audio;

        Btn_BackOpt.gameObject.SetActive(true);

        iTween.ScaleTo(Ttl_Audio.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        // The tween starts from the mask's current height, not from 0. For example, a mask at 0
        // receives values rising to 226 through RectValueMaskAudio, overshooting briefly with the
        // elastic ease before settling.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Audio.GetComponent<RectTransform>().sizeDelta.y, "to", (226f), "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskAudio", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));

    }

    /// <summary>
    /// Collapses the Audio section with a time of 0, so the mask height drops to 0 and the title
    /// scale to 0 almost at once.
    /// </summary>
    public void Audio_Out()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Audio.GetComponent<RectTransform>().sizeDelta.y, "to", (0), "time", 0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskAudio", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(Ttl_Audio.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }

    /// <summary>
    /// Called by name through the "onupdate" string each tween frame, so renaming it silently stops
    /// the mask from resizing. It rebuilds sizeDelta, keeping x and replacing only y.
    /// </summary>
    void RectValueMaskAudio(float Value)
    {
        Mask_Audio.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Audio.GetComponent<RectTransform>().sizeDelta.x, Value);
    }


    /// <summary>
    /// Same sequence as Audio_In for the Language section, with the mask growing to a height of
    /// 282.
    /// </summary>
    public void LanguageIn_In()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
        }

        Audio_Out();
        About_Out();
        Credits_Out();
        Help_Out();
        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Language;

        Btn_BackOpt.gameObject.SetActive(true);

        iTween.ScaleTo(Ttl_Language.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Language.GetComponent<RectTransform>().sizeDelta.y, "to", (282f), "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskLanguage", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));

    }

    /// <summary>
    /// Instant collapse of the Language mask and title, used by every other section's `_In` and by
    /// Options_Out.
    /// </summary>
    public void Language_Out()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Language.GetComponent<RectTransform>().sizeDelta.y, "to", (0), "time", 0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskLanguage", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(Ttl_Language.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }

    void RectValueMaskLanguage(float Value)
    {
        Mask_Language.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Language.GetComponent<RectTransform>().sizeDelta.x, Value);
    }


    /// <summary>
    /// About section entry; its mask target height is 255.
    /// </summary>
    public void About_In()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
        }

        Audio_Out();
        Language_Out();
        Credits_Out();
        Help_Out();
        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.About;

        Btn_BackOpt.gameObject.SetActive(true);

        iTween.ScaleTo(Ttl_About.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_About.GetComponent<RectTransform>().sizeDelta.y, "to", (255f), "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskAbout", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
    }

    public void About_Out()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_About.GetComponent<RectTransform>().sizeDelta.y, "to", (0), "time", 0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskAbout", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(Ttl_About.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }

    void RectValueMaskAbout(float Value)
    {
        Mask_About.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_About.GetComponent<RectTransform>().sizeDelta.x, Value);
    }


    /// <summary>
    /// Credits section entry; its mask target height is 305.
    /// </summary>
    public void Credits_In()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
        }

        Audio_Out();
        Language_Out();
        About_Out();
        Help_Out();
        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Credits;

        Btn_BackOpt.gameObject.SetActive(true);

        iTween.ScaleTo(Ttl_Credits.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Credits.GetComponent<RectTransform>().sizeDelta.y, "to", 305, "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskCredits", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
    }

    public void Credits_Out()
    {
        // Unlike the other `_Out` methods, this one takes 0.1 s instead of 0, so the Credits mask
        // and title shrink with a short visible animation.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", Mask_Credits.GetComponent<RectTransform>().sizeDelta.y, "to", (0), "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic, "onupdate", "RectValueMaskCredits", "oncomplete", "OnTextFadeComplete", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(Ttl_Credits.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }

    void RectValueMaskCredits(float Value)
    {
        Mask_Credits.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Credits.GetComponent<RectTransform>().sizeDelta.x, Value);
    }


    /// <summary>
    /// Leaves the options screen: sets the page back to Menu, hides the back button, slides
    /// DownPanel out to local x 2500 over 0.75 s, and collapses all five sections.
    /// </summary>
    public void Options_Out()
    {
        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.Menu;
        Btn_BackOpt.gameObject.SetActive(false);
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 2500, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Audio_Out();
        About_Out();
        Language_Out();
        Credits_Out();
        Help_Out();
    }

    /// <summary>
    /// Help follows the same pattern, but instead of tweening a mask height it simply activates
    /// Mask_Help after scaling in the title.
    /// </summary>
    public void Help_In()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Reload.GetComponent<AudioSource>().Play();
        }

        Audio_Out();
        Language_Out();
        About_Out();
        Credits_Out();
        MenuManager.myScript.GameAtPage = MenuManager.GameInMenuState.HelpPage;

        Btn_BackOpt.gameObject.SetActive(true);

        iTween.ScaleTo(Ttl_Help.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(DownPanel.gameObject, iTween.Hash("x", 0, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Mask_Help.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivates the Help mask and zeroes the title scale immediately.
    /// </summary>
    public void Help_Out()
    {
        Mask_Help.gameObject.SetActive(false);
        iTween.ScaleTo(Ttl_Help.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }

    void RectValueMaskHelp(float Value)
    {
        Mask_Help.GetComponent<RectTransform>().sizeDelta = new Vector2(Mask_Help.GetComponent<RectTransform>().sizeDelta.x, Value);
    }
    #endregion
}
