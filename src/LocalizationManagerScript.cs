/*
 * Swaps a scene's player-facing text, textures and string tables to Simplified or Traditional
 * Chinese once at startup, based on the language Steam reports. Each scene instance is set in the
 * inspector by one of the flags splashScreen, mainMenu or prequelLoadToCutscene, or by none of
 * them for the full in-game set, and Start takes only the first matching branch. The in-game
 * branch rewrites UI labels directly and also hands language-specific string lists and subtitle
 * lists to other systems (hint system, subtitle system, player phone, dead room) that read them
 * later. Any language other than the two Chinese codes, or Steam not being initialised, leaves the
 * scene's existing content untouched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds one inspector reference per localised element; a field may stay unassigned in a scene only
/// if that scene's branch in Start never touches it.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    #region  Localizated Elements

    #region Splash Screen

    /// <summary>
    /// Used only when splashScreen is set: the two labels take entries 0 and 1 of the matching icon
    /// guide list, and Start then returns.
    /// </summary>
    [Header ("Splash Screen")]

    public bool splashScreen;

    public Text text_headphone;
    public Text text_Saving;
    [Space(5)]
    public StringListScriptableObject iconGuideString_SC;
    public StringListScriptableObject iconGuideString_TC;

    #endregion


    #region Main Menu Screen

    /// <summary>
    /// When mainMenu is set, each Chinese case hides enMainMenuUI and shows the SC or TC root;
    /// nothing here turns enMainMenuUI on or the other two off, so their starting states come from
    /// the scene.
    /// </summary>
    [Header ("Main Menu")]

    public bool mainMenu;

    public GameObject enMainMenuUI;
    public GameObject scMainMenuUI;
    public GameObject tcMainMenuUI;

    #endregion


    #region Prequel Loading To Cutscene Screen

    /// <summary>
    /// Only the loading label changes in this mode; it reads entry 8 of scUIStringList or
    /// tcUIStringList, so those in-game lists must be assigned in this scene too.
    /// </summary>
    [Header ("Prequal Loading To Cutscene")]

    public bool prequelLoadToCutscene;

    public Text UI_prequelLoadingText;

    #endregion


    #region  In-Game UI

    /// <summary>
    /// UpdateLocalizedText reads these lists at fixed positions 0 to 38, so both need at least 39
    /// entries in the same order.
    /// </summary>
    [Header("In-Game UI")]
    // ### -------------------------------------character instinction panel
    public StringListScriptableObject scUIStringList;
    public StringListScriptableObject tcUIStringList;

    [Space(10)]
    // ### -------------------------------------player pause menu
    public Text UI_Resume;
    public Text UI_Setting;
    public Text UI_Exit;

    public Text UI_Apply;
    public Text UI_Back;
    public Text UI_Continue;

    public Text UI_Exit_Deadmenu;

    public Text UI_PushText;
    public Text UI_HintText;
    public Text UI_MouseToRotate;
    public Text UI_ScrollToZoom;

    public Text UI_Pause;

    [Space(10)]
    // ### -------------------------------------pause setting alpha
    public Text UI_GeneralText;
    public Text UI_GraphicText;

    public Text UI_lookSpeedText;
    public Text UI_SoundVolumeText;
    public Text UI_Brightness;
    public Text UI_Subtitle;
    public Text UI_EnvironmentText;
    public Text UI_ScreenResolutionText;
    public Text UI_FullScreenText;

    public Text UI_OverallSettingText;
    public Text UI_TextureText;
    public Text UI_AntiAliasingText;
    public Text UI_ShadowsText;
    public Text UI_ShadowDistanceText;
    public Text UI_AmbientOcclusionText;
    public Text UI_BloomText;
    public Text UI_VsyncText;
    public Text UI_MotionBlurText;
    public Text UI_VolumetricText;

    /// <summary>
    /// Each array groups dropdowns by the option layout UpdateLocalizedText writes: two options for
    /// OnOff, three for HMS, four for HMSO and UHMS, five for UHMSO; a dropdown with fewer options
    /// than its group expects throws when indexed.
    /// </summary>
    [Space(10)]
    // ### -------------------------------------pause setting beta
    public Dropdown[] UI_OnOffDropdown;
    public Dropdown[] UI_HMSDropdown;
    public Dropdown[] UI_HMSODropdown;
    public Dropdown[] UI_UHMSDropdown;
    public Dropdown[] UI_UHMSODropdown;

    #endregion


    #region Dead Room

    /// <summary>
    /// The dead room reads its guide text from whichever of these lists Start assigns to
    /// deadRoomObject.
    /// </summary>
    [Header("Dead Room")]

    public DeadRoomControlScript deadRoomObject;
    public StringListScriptableObject deadRoomGuideText_SC;
    public StringListScriptableObject deadRoomGuideText_TC;

    #endregion


    #region  Prequal

    /// <summary>
    /// Chooses which banner set Start localises: the prequel tutorial banners when true, the
    /// gameplay banners below otherwise; the rest of the in-game text is updated either way.
    /// </summary>
    [Header("Prequal")]
    public bool isPrequal;

    public TutorialBannerData cameraBanner;
    public TutorialBannerData crouchBanner;
    public TutorialBannerData knockThingBanner;
    public TutorialBannerData listeningBanner;
    public TutorialBannerData doorBanner;
    public TutorialBannerData holdBanner;
    public TutorialBannerData flashlightBanner;
    public TutorialBannerData interactBanner;
    /// <summary>
    /// Unlike the texture banners, this one swaps a UI string.
    /// </summary>
    public TextBannerData pickUpPhoneTextBanner;

    #endregion 


    #region  Gameplay

    [Header("Gameplay")]

    public TutorialBannerData noteBanner1;
    /// <summary>
    /// Plain renderer with no texture pair of its own; it is given noteBanner1's SC or TC texture.
    /// </summary>
    public MeshRenderer noteBanner2;

    public TutorialBannerData banner_interactBanner;
    public TutorialBannerData banner_flashlightBanner;
    public TutorialBannerData banner_ControlBanner;

    #endregion


    #region Player

    /// <summary>
    /// Assigned to the player phone's phoneStringList in Start.
    /// </summary>
    [Header ("Player")]

    public StringListScriptableObject phoneString_SC;
    public StringListScriptableObject phoneString_TC;

    #endregion


    #region Player Phone Note

    /// <summary>
    /// UpdatePhoneNote reads entries 0 to 11 of these lists, each feeding both a note_ label and
    /// its vr_note_ twin.
    /// </summary>
    [Header("Player Phone Note")]

    public StringListScriptableObject phoneNote_SC;
    public StringListScriptableObject phoneNote_TC;

    [Space(5)]

    public Text note_Note;
    public Text note_Matches;
    public Text note_Charms;
    public Text note_Attachment;
    public Text note_Awakening;
    public Text note_Engaging;
    public Text note_Peeking;
    public Text note_Chasing;
    public Text note_Demon;
    public Text note_Candle;
    public Text note_Charm;
    public Text note_Jade;

    [Space(5)]

    public Text vr_note_Note;
    public Text vr_note_Matches;
    public Text vr_note_Charms;
    public Text vr_note_Attachment;
    public Text vr_note_Awakening;
    public Text vr_note_Engaging;
    public Text vr_note_Peeking;
    public Text vr_note_Chasing;
    public Text vr_note_Demon;
    public Text vr_note_Candle;
    public Text vr_note_Charm;
    public Text vr_note_Jade;

    #endregion


    #region Gameplay Guide

    /// <summary>
    /// Given to HintSystemScript both through UpdateGuideTextList and directly in Start.
    /// </summary>
    [Header("Gameplay Guide")]

    [SerializeField] private StringListScriptableObject guideTextList_SC;

    [SerializeField] private StringListScriptableObject guideTextList_TC;

    #endregion


    #region Book Hint Guide

    /// <summary>
    /// Assigned to HintSystemScript.instance.bookDetailsStringFile.
    /// </summary>
    [Header("Book Hint Guide")]

    [SerializeField] private StringListScriptableObject bookHint_SC;

    [SerializeField] private StringListScriptableObject bookHint_TC;

    #endregion
    

    #region Gameplay Subtitile

    /// <summary>
    /// Handed as list references to NORMELORSubtitleSystem, which then shares these same instances.
    /// </summary>
    [Header("Gameplay Subtitile")]

    [SerializeField] private List<SubtitlesContent> simplifiedChineseSubtitleList = new List<SubtitlesContent>();

    [SerializeField] private List<SubtitlesContent> traditionalChineseSubtitleList = new List<SubtitlesContent>();

    #endregion

    #endregion



    /// <summary>
    /// Runs once; if SteamManager is not initialised it returns before any change, leaving the
    /// scene as authored.
    /// </summary>
    private void Start()
    {
        if (!SteamManager.Initialized)
        {
            return;
        }

        // Steam reports API language names such as "schinese" and "tchinese"; every switch below
        // matches only those two, so any other value falls through with no change.
        string gameLanguage = Steamworks.SteamApps.GetCurrentGameLanguage();


        // The three mode flags are checked in this order and each branch returns, so if more than
        // one is set only the first takes effect.
        if(splashScreen)
        {
            switch (gameLanguage)
            {
                case "schinese":
                    text_headphone.text = iconGuideString_SC.stringTextList[0];
                    text_Saving.text = iconGuideString_SC.stringTextList[1];
                    break;

                case "tchinese":
                    text_headphone.text = iconGuideString_TC.stringTextList[0];
                    text_Saving.text = iconGuideString_TC.stringTextList[1];
                    break;
            }

            return;
        }


        if (mainMenu)
        {
            switch (gameLanguage)
            {
                case "schinese":

                    enMainMenuUI.SetActive(false);
                    scMainMenuUI.SetActive(true);

                    break;

                case "tchinese":

                    enMainMenuUI.SetActive(false);
                    tcMainMenuUI.SetActive(true);

                    break;
            }

            return;
        }


        if(prequelLoadToCutscene)
        {
            switch (gameLanguage)
            {
                case "schinese":

                    UI_prequelLoadingText.text = scUIStringList.stringTextList[8];

                    break;

                case "tchinese":

                    UI_prequelLoadingText.text = tcUIStringList.stringTextList[8];

                    break;
            }

            return;
        }

        
        // prequal tutorial banner
        if(isPrequal)
        {
            UpdatePrequalTutorialBanner(gameLanguage);
        }
        else
        {
           UpdateGameplayTutorialBanner(gameLanguage);
        }


        // Full in-game path: after the banners above, this block updates labels and then points
        // each dependent system at the chosen language's data.
        switch (gameLanguage)
        {
            case "schinese":

                UpdateLocalizedText(scUIStringList);

                deadRoomObject.guideTextScriptableObject = deadRoomGuideText_SC;

                // UpdateSubtitleList takes 1 for SC and 2 for TC.
                UpdateSubtitleList(1);

                UpdateGuideTextList(guideTextList_SC);

                // Reached through the static GameManager.playerBehaviourScript, so that object and
                // its phoneBehaviour must already exist when this Start runs.
                GameManager.playerBehaviourScript.phoneBehaviour.phoneStringList = phoneString_SC;

                // These assignments need HintSystemScript.instance to exist here; only
                // UpdateGuideTextList tolerates its absence.
                HintSystemScript.instance.guideTextList = guideTextList_SC;
                HintSystemScript.instance.bookDetailsStringFile = bookHint_SC;

                UpdatePhoneNote(phoneNote_SC);

                break;

            case "tchinese":

                UpdateLocalizedText(tcUIStringList);

                deadRoomObject.guideTextScriptableObject = deadRoomGuideText_TC;

                UpdateSubtitleList(2);

                UpdateGuideTextList(guideTextList_TC);

                GameManager.playerBehaviourScript.phoneBehaviour.phoneStringList = phoneString_TC;

                HintSystemScript.instance.guideTextList = guideTextList_TC;
                HintSystemScript.instance.bookDetailsStringFile = bookHint_TC;

                UpdatePhoneNote(phoneNote_TC);

                break;
        }
    }


    /// <summary>
    /// Index 3 and 9 are never read here.
    /// </summary>
    private void UpdateLocalizedText(StringListScriptableObject uiStringLIst)
    {
        // player pause menu
        UI_Resume.text = uiStringLIst.stringTextList[0];
        UI_Exit.text = uiStringLIst.stringTextList[1];

        UI_Continue.text = uiStringLIst.stringTextList[2];

        // Reuses entry 1, so the death-menu exit label always matches the pause-menu one.
        UI_Exit_Deadmenu.text = uiStringLIst.stringTextList[1];

        UI_PushText.text = uiStringLIst.stringTextList[4];
        UI_HintText.text = uiStringLIst.stringTextList[5];
        UI_MouseToRotate.text = uiStringLIst.stringTextList[6];
        UI_ScrollToZoom.text = uiStringLIst.stringTextList[7];

        UI_Setting.text = uiStringLIst.stringTextList[10];

        UI_Apply.text = uiStringLIst.stringTextList[11];
        UI_Back.text = uiStringLIst.stringTextList[12];

        // Indices here don't follow field order: Setting is 10, Pause 37 and Brightness 38.
        UI_Pause.text = uiStringLIst.stringTextList[37];


        // pause setting alpha
        UI_GeneralText.text = uiStringLIst.stringTextList[13];
        UI_GraphicText.text = uiStringLIst.stringTextList[14];

        UI_lookSpeedText.text = uiStringLIst.stringTextList[15];
        UI_SoundVolumeText.text = uiStringLIst.stringTextList[16];
        UI_Brightness.text = uiStringLIst.stringTextList[38];
        UI_Subtitle.text = uiStringLIst.stringTextList[17];
        UI_EnvironmentText.text = uiStringLIst.stringTextList[18];
        UI_ScreenResolutionText.text = uiStringLIst.stringTextList[19];
        UI_FullScreenText.text = uiStringLIst.stringTextList[20];

        UI_OverallSettingText.text = uiStringLIst.stringTextList[21];
        UI_TextureText.text = uiStringLIst.stringTextList[22];
        UI_AntiAliasingText.text = uiStringLIst.stringTextList[23];
        UI_ShadowsText.text = uiStringLIst.stringTextList[24];
        UI_ShadowDistanceText.text = uiStringLIst.stringTextList[25];
        UI_AmbientOcclusionText.text = uiStringLIst.stringTextList[26];
        UI_BloomText.text = uiStringLIst.stringTextList[27];
        UI_VsyncText.text = uiStringLIst.stringTextList[28];
        UI_MotionBlurText.text = uiStringLIst.stringTextList[29];
        UI_VolumetricText.text = uiStringLIst.stringTextList[30];


        // pause setting beta

        foreach (Dropdown dropdown in UI_OnOffDropdown)
        {
            // Entries 31 and 32 label the two options of every on/off dropdown.
            dropdown.options[0].text = uiStringLIst.stringTextList[31];
            dropdown.options[1].text = uiStringLIst.stringTextList[32];
        }

        foreach (Dropdown legacyDropdown in UI_HMSDropdown)
        {
            // Entries 34, 35 and 36 fill the first three options in order.
            legacyDropdown.options[0].text = uiStringLIst.stringTextList[34];
            legacyDropdown.options[1].text = uiStringLIst.stringTextList[35];
            legacyDropdown.options[2].text = uiStringLIst.stringTextList[36];
        }

        foreach (Dropdown legacyWithOffDropdown in UI_HMSODropdown)
        {
            legacyWithOffDropdown.options[0].text = uiStringLIst.stringTextList[34];
            legacyWithOffDropdown.options[1].text = uiStringLIst.stringTextList[35];
            legacyWithOffDropdown.options[2].text = uiStringLIst.stringTextList[36];
            // Entry 32, the second on/off label, is reused as the fourth option here.
            legacyWithOffDropdown.options[3].text = uiStringLIst.stringTextList[32];
        }

        foreach (Dropdown legacyWithUltraDropdown in UI_UHMSDropdown)
        {
            // This layout puts entry 33 first, shifting 34 to 36 into options 1 to 3.
            legacyWithUltraDropdown.options[0].text = uiStringLIst.stringTextList[33];
            legacyWithUltraDropdown.options[1].text = uiStringLIst.stringTextList[34];
            legacyWithUltraDropdown.options[2].text = uiStringLIst.stringTextList[35];
            legacyWithUltraDropdown.options[3].text = uiStringLIst.stringTextList[36];
        }

        foreach(Dropdown legacyWithUltraOffDropdown in UI_UHMSODropdown)
        {
            legacyWithUltraOffDropdown.options[0].text = uiStringLIst.stringTextList[33];
            legacyWithUltraOffDropdown.options[1].text = uiStringLIst.stringTextList[34];
            legacyWithUltraOffDropdown.options[2].text = uiStringLIst.stringTextList[35];
            legacyWithUltraOffDropdown.options[3].text = uiStringLIst.stringTextList[36];
            // Same as the UHMS layout, plus entry 32 as a fifth option.
            legacyWithUltraOffDropdown.options[4].text = uiStringLIst.stringTextList[32];
        }
    }


    /// <summary>
    /// Only 1 and 2 are recognised; any other code leaves the subtitle system's current list in
    /// place.
    /// </summary>
    private void UpdateSubtitleList(int language)
    {
        switch (language)
        {
            case 1: // sc      

                // Assigns the list reference itself, so later changes through either side are seen
                // by both.
                NORMELORSubtitleSystem.subSystem.subtitlesContentData = simplifiedChineseSubtitleList;

                break;

            case 2: // tc     

                NORMELORSubtitleSystem.subSystem.subtitlesContentData = traditionalChineseSubtitleList;

                break;
        }
    }

    
    private void UpdateGuideTextList(StringListScriptableObject guideList)
    {
        // Does nothing when no hint system instance exists.
        if (HintSystemScript.instance != null) HintSystemScript.instance.guideTextList = guideList;
    }


    /// <summary>
    /// Called only when isPrequal is set; the phone pickup banner is a UI Text, while the other
    /// eight swap textures through UpdateBanner.
    /// </summary>
    private void UpdatePrequalTutorialBanner(string language)
    {
        switch(language)
        {
            case "schinese":

                pickUpPhoneTextBanner.ui_Text.text = pickUpPhoneTextBanner.SC;
                UpdateBanner(cameraBanner.bannerRenderer, cameraBanner.SC);
                UpdateBanner(crouchBanner.bannerRenderer, crouchBanner.SC);
                UpdateBanner(knockThingBanner.bannerRenderer, knockThingBanner.SC);
                UpdateBanner(listeningBanner.bannerRenderer, listeningBanner.SC);
                UpdateBanner(doorBanner.bannerRenderer, doorBanner.SC);
                UpdateBanner(holdBanner.bannerRenderer, holdBanner.SC);
                UpdateBanner(flashlightBanner.bannerRenderer, flashlightBanner.SC);
                UpdateBanner(interactBanner.bannerRenderer, interactBanner.SC);
                
                break;

            case "tchinese":

                pickUpPhoneTextBanner.ui_Text.text = pickUpPhoneTextBanner.TC;
                UpdateBanner(cameraBanner.bannerRenderer, cameraBanner.TC);
                UpdateBanner(crouchBanner.bannerRenderer, crouchBanner.TC);
                UpdateBanner(knockThingBanner.bannerRenderer, knockThingBanner.TC);
                UpdateBanner(listeningBanner.bannerRenderer, listeningBanner.TC);
                UpdateBanner(doorBanner.bannerRenderer, doorBanner.TC);
                UpdateBanner(holdBanner.bannerRenderer, holdBanner.TC);
                UpdateBanner(flashlightBanner.bannerRenderer, flashlightBanner.TC);
                UpdateBanner(interactBanner.bannerRenderer, interactBanner.TC);

                break;
        }
    }


    /// <summary>
    /// Both noteBanner1's renderer and noteBanner2 receive noteBanner1's texture, so the two note
    /// surfaces show the same image.
    /// </summary>
    private void UpdateGameplayTutorialBanner(string language)
    {
        switch (language)
        {
            case "schinese":

                UpdateBanner(noteBanner1.bannerRenderer, noteBanner1.SC);
                UpdateBanner(noteBanner2, noteBanner1.SC);

                UpdateBanner(banner_interactBanner.bannerRenderer, banner_interactBanner.SC);
                UpdateBanner(banner_flashlightBanner.bannerRenderer, banner_flashlightBanner.SC);
                UpdateBanner(banner_ControlBanner.bannerRenderer, banner_ControlBanner.SC);
                
                break;

            case "tchinese":

                UpdateBanner(noteBanner1.bannerRenderer, noteBanner1.TC);
                UpdateBanner(noteBanner2, noteBanner1.TC);

                UpdateBanner(banner_interactBanner.bannerRenderer, banner_interactBanner.TC);
                UpdateBanner(banner_flashlightBanner.bannerRenderer, banner_flashlightBanner.TC);
                UpdateBanner(banner_ControlBanner.bannerRenderer, banner_ControlBanner.TC);

                break;
        }
    }


    /// <summary>
    /// Each line sets the regular and VR label to the same entry by chained assignment; entries map
    /// in field order, from note_Note at 0 to note_Jade at 11.
    /// </summary>
    private void UpdatePhoneNote(StringListScriptableObject noteLanguageList)
    {
        note_Note.text = vr_note_Note.text = noteLanguageList.stringTextList[0];
        note_Matches.text = vr_note_Matches.text = noteLanguageList.stringTextList[1];
        note_Charms.text = vr_note_Charms.text = noteLanguageList.stringTextList[2];
        note_Attachment.text = vr_note_Attachment.text = noteLanguageList.stringTextList[3];
        note_Awakening.text = vr_note_Awakening.text = noteLanguageList.stringTextList[4];
        note_Engaging.text = vr_note_Engaging.text = noteLanguageList.stringTextList[5];
        note_Peeking.text = vr_note_Peeking.text = noteLanguageList.stringTextList[6];
        note_Chasing.text = vr_note_Chasing.text = noteLanguageList.stringTextList[7];
        note_Demon.text = vr_note_Demon.text = noteLanguageList.stringTextList[8];
        note_Candle.text = vr_note_Candle.text = noteLanguageList.stringTextList[9];
        note_Charm.text = vr_note_Charm.text = noteLanguageList.stringTextList[10];
        note_Jade.text = vr_note_Jade.text = noteLanguageList.stringTextList[11];
    }

    private void UpdateBanner(Renderer rend, Texture bannerTex)
    {
        // Renderer.material returns a material instance unique to this renderer, so the texture
        // change does not spread to other objects that share the original material.
        rend.material.mainTexture = bannerTex;
    }
}

/// <summary>
/// Serializable so the renderer and its two language textures can be set together in the inspector
/// as one nested field.
/// </summary>
[System.Serializable]
public class TutorialBannerData
{
    public MeshRenderer bannerRenderer;
    public Texture SC;
    public Texture TC;
}

/// <summary>
/// Text counterpart of TutorialBannerData: SC and TC are strings written into ui_Text.
/// </summary>
[System.Serializable]
public class TextBannerData
{
    public Text ui_Text;
    public string SC;
    public string TC;
}
