/*
 * Tests that LocalizationManager picks content by the Steam client language and its scene flags.
 * It replaces UI texts, dropdown options, subtitle lists, guide and hint assets, phone strings and
 * banner textures. The Play helper sets the language, lets a test set manager flags before the
 * first frame, then runs that frame. Expected texts take the form of the language name plus an
 * index, as loaded in this test scene; untouched elements keep their default text, such as
 * "UI_Resume" or "Option n".
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LocalizationTests : SceneTest
{
    /// <summary>
    /// Reads a non-public instance field by name through reflection; a misspelt name makes GetField
    /// return null, and the call on it then throws.
    /// </summary>
    static T Serialized<T>(LocalizationManager manager, string name) =>
        (T)typeof(LocalizationManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);

    static GameplayScene Play(string language, System.Action<LocalizationManager> mode = null)
    {
        // The language must be set before the scene is built so the manager sees it on its first
        // frame.
        Steamworks.SteamApps.clientLanguage = language;
        var scene = new GameplayScene();
        // The callback runs after construction but before the first frame, so flags set there take
        // effect when the manager starts.
        mode?.Invoke(scene.localization);
        Scene.Frame();
        return scene;
    }

    [Fact]
    public void InGameSimplifiedChineseReplacesEveryElement()
    {
        var scene = Play("schinese");
        var l = scene.localization;

        Assert.Equal("schinese 0", l.UI_Resume.text);
        Assert.Equal("schinese 1", l.UI_Exit_Deadmenu.text);
        Assert.Equal("schinese 29", l.UI_MotionBlurText.text);
        // Only the first two on/off options are replaced; later options keep their default "Option
        // n" text.
        Assert.Equal(new[] { "schinese 31", "schinese 32", "Option 2" }, l.UI_OnOffDropdown[0].options.ConvertAll(o => o.text).GetRange(0, 3));
        Assert.Equal(new[] { "schinese 34", "schinese 35", "schinese 36", "Option 3" }, l.UI_HMSDropdown[0].options.ConvertAll(o => o.text).GetRange(0, 4));
        // Each dropdown type has its own number of translated slots: four here, five in the last
        // one; any remaining options keep their defaults.
        Assert.Equal(new[] { "schinese 34", "schinese 35", "schinese 36", "schinese 32", "Option 4" }, l.UI_HMSODropdown[0].options.ConvertAll(o => o.text));
        Assert.Equal(new[] { "schinese 33", "schinese 34", "schinese 35", "schinese 36", "Option 4" }, l.UI_UHMSDropdown[0].options.ConvertAll(o => o.text));
        Assert.Equal(new[] { "schinese 33", "schinese 34", "schinese 35", "schinese 36", "schinese 32" }, l.UI_UHMSODropdown[0].options.ConvertAll(o => o.text));

        // Same checks identity, so these asset references must be reassigned to the language's own
        // objects.
        Assert.Same(l.deadRoomGuideText_SC, l.deadRoomObject.guideTextScriptableObject);
        Assert.Same(Serialized<List<SubtitlesContent>>(l, "simplifiedChineseSubtitleList"), NORMELORSubtitleSystem.subSystem.subtitlesContentData);
        Assert.Same(Serialized<StringListScriptableObject>(l, "guideTextList_SC"), scene.hints.guideTextList);
        Assert.Same(Serialized<StringListScriptableObject>(l, "bookHint_SC"), scene.hints.bookDetailsStringFile);
        Assert.Same(l.phoneString_SC, GameManager.playerBehaviourScript.phoneBehaviour.phoneStringList);
        Assert.Equal(("schinese 0", "schinese 11"), (l.note_Note.text, l.vr_note_Jade.text));
        Assert.Equal("schinese 11", l.note_Jade.text);

        // The second note banner takes the first banner's texture for the same language.
        Assert.Same(l.noteBanner1.SC, l.noteBanner1.bannerRenderer.material.mainTexture);
        Assert.Same(l.noteBanner1.SC, l.noteBanner2.material.mainTexture);
        Assert.Same(l.banner_ControlBanner.SC, l.banner_ControlBanner.bannerRenderer.material.mainTexture);
        // In the in-game mode the camera banner is left alone; the prequel test checks the reverse
        // for the note banner.
        Assert.Null(l.cameraBanner.bannerRenderer.material.mainTexture);
    }

    [Fact]
    public void PrequelTraditionalChineseReplacesThePrequelBanners()
    {
        var l = Play("tchinese", m => m.isPrequal = true).localization;

        Assert.Equal(l.pickUpPhoneTextBanner.TC, l.pickUpPhoneTextBanner.ui_Text.text);
        Assert.Same(l.cameraBanner.TC, l.cameraBanner.bannerRenderer.material.mainTexture);
        Assert.Same(l.interactBanner.TC, l.interactBanner.bannerRenderer.material.mainTexture);
        Assert.Null(l.noteBanner1.bannerRenderer.material.mainTexture);
        Assert.Equal("tchinese 29", l.UI_MotionBlurText.text);
        Assert.Same(Serialized<List<SubtitlesContent>>(l, "traditionalChineseSubtitleList"), NORMELORSubtitleSystem.subSystem.subtitlesContentData);
    }

    [Fact]
    public void EachMenuSceneChangesItsOwnElementsAndReturns()
    {
        // The splash flag changes only the splash texts; in-game elements such as UI_Resume keep
        // their default text.
        var splash = Play("schinese", m => m.splashScreen = true).localization;
        Assert.Equal(("schinese 0", "schinese 1"), (splash.text_headphone.text, splash.text_Saving.text));
        Assert.Equal("UI_Resume", splash.UI_Resume.text);

        Scene.Unload();
        // The Traditional Chinese menu is hidden before the first frame so that its activation,
        // and the hiding of the English menu, can be seen.
        var menu = Play("tchinese", m => { m.mainMenu = true; m.tcMainMenuUI.SetActive(false); }).localization;
        Assert.Equal((false, true), (menu.enMainMenuUI.activeSelf, menu.tcMainMenuUI.activeSelf));
        Assert.Equal("UI_Resume", menu.UI_Resume.text);

        Scene.Unload();
        var loading = Play("tchinese", m => m.prequelLoadToCutscene = true).localization;
        Assert.Equal("tchinese 8", loading.UI_prequelLoadingText.text);
        Assert.Equal("UI_Resume", loading.UI_Resume.text);
    }

    [Theory]
    [InlineData("english", true)]
    [InlineData("schinese", false)]
    public void WithoutSteamOrInEnglishNothingChanges(string language, bool steam)
    {
        // Both cases leave everything unchanged: English with Steam enabled, and Simplified
        // Chinese with the SteamManager disabled.
        var scene = Play(language, m => Object.FindObjectsOfType<SteamManager>()[0].enabled = steam);
        var l = scene.localization;

        Assert.Equal(("UI_Resume", "note_Jade", "Option 0"), (l.UI_Resume.text, l.note_Jade.text, l.UI_OnOffDropdown[0].options[0].text));
        Assert.Null(l.deadRoomObject.guideTextScriptableObject);
        Assert.NotSame(Serialized<List<SubtitlesContent>>(l, "simplifiedChineseSubtitleList"), NORMELORSubtitleSystem.subSystem.subtitlesContentData);
        // The phone keeps its English string list.
        Assert.Equal("english 0", GameManager.playerBehaviourScript.phoneBehaviour.phoneStringList.stringTextList[0]);
        Assert.Null(l.noteBanner1.bannerRenderer.material.mainTexture);
    }
}
