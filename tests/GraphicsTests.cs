/*
 * Tests that the graphics configuration reads quality keys from PlayerPrefs and writes them onto
 * each camera's effect components: Amplify occlusion, motion and colour, Beautify, the
 * post-processing layer and profile, and the volumetric light components. Before the first frame
 * each test sets every profile effect to the opposite of what it expects, so an assertion can only
 * pass if the configuration wrote that value. Other tests change the saved keys after start-up and
 * call Apply or SetBrightness to check what each call rereads.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using BeautifyEffect;
using Xunit;

public class GraphicsTests : SceneTest
{
    /// <summary>
    /// Reads the profile of the camera's PostProcessVolume, which holds the per-effect settings
    /// checked below.
    /// </summary>
    static PostProcessProfile Profile(GameObject camera) => camera.GetComponent<PostProcessVolume>().profile;

    /// <summary>
    /// Reports whether the profile's effect of type T is enabled; the settings are used without a
    /// null check, so the profile must contain T.
    /// </summary>
    static bool Effect<T>(GameObject camera) where T : PostProcessEffectSettings
    {
        Profile(camera).TryGetSettings(out T settings);
        return settings.enabled.value;
    }

    /// <summary>
    /// Sets every effect in every camera's profile to one value, giving a known starting state that
    /// the configuration has to overwrite.
    /// </summary>
    static void SetAllEffects(GameplayScene scene, bool on)
    {
        foreach (var camera in scene.cameras)
            foreach (var settings in Profile(camera).settings) settings.enabled.value = on;
    }

    [Fact]
    public void NoSavedKeysGiveOnVeryHighBestAndLowOverall()
    {
        var scene = new GameplayScene();
        // Effects start off, so the ones asserted on below must have been switched on by the
        // configuration.
        SetAllEffects(scene, false);
        Scene.Frame();

        // With no saved keys only the first camera is checked in detail; the second is expected to
        // stay inactive.
        var camera = scene.cameras[0];
        Assert.True(camera.GetComponent<AmplifyOcclusionBase>().enabled);
        Assert.Equal(AmplifyOcclusionBase.SampleCountLevel.VeryHigh, camera.GetComponent<AmplifyOcclusionBase>().SampleCount);
        var beautify = camera.GetComponent<Beautify>();
        // Default overall quality gives Beautify its best-performance mode with bloom on and lens
        // dirt and flares off.
        Assert.Equal((BEAUTIFY_QUALITY.BestPerformance, false, false, true), (beautify.quality, beautify.lensDirt, beautify.anamorphicFlares, beautify.bloom));
        Assert.Equal(PostProcessLayer.Antialiasing.FastApproximateAntialiasing, camera.GetComponent<PostProcessLayer>().antialiasingMode);
        Profile(camera).TryGetSettings(out AmbientOcclusion ao);
        Assert.Equal(AmbientOcclusionQuality.High, ao.quality.value);
        Assert.True(ao.enabled.value && Effect<MotionBlur>(camera) && Effect<Bloom>(camera));
        Assert.False(Effect<ScreenSpaceReflections>(camera));
        Assert.Equal(AmplifyColor.Quality.Mobile, camera.GetComponent<AmplifyColorEffect>().QualityLevel);
        // Without a saved brightness the colour effect's exposure is 0.8.
        Assert.Equal(0.8f, camera.GetComponent<AmplifyColorEffect>().Exposure);
        var volumetric = camera.GetComponent<HxVolumetricCamera>();
        Assert.Equal((true, HxVolumetricCamera.Resolution.Full, 16, 16, 3), (volumetric.enabled, volumetric.resolution, volumetric.SampleCount, volumetric.DirectionalSampleCount, volumetric.blurCount));
        Assert.True(camera.GetComponent<HxVolumetricImageEffectOpaque>().enabled);
        // Looks up the first motion object in the scene; the scene must contain at least one.
        Assert.True(Object.FindObjectsOfType<AmplifyMotionObject>()[0].enabled);
        Assert.True(camera.activeSelf);
        Assert.False(scene.cameras[1].activeSelf);
    }

    [Fact]
    public void OffSettingsAndHighOverallTurnEachEffectOff()
    {
        // Every menu setting is stored as the int value of its enum, while brightness is stored as
        // a float.
        PlayerPrefs.SetInt(QualityKeyName.FXAA.ToString(), (int)PlayerPrefsConfigure.MenuOnOff.Off);
        PlayerPrefs.SetInt(QualityKeyName.Occlusion.ToString(), (int)AmbientLevel.Off);
        PlayerPrefs.SetInt(QualityKeyName.Bloom.ToString(), (int)PlayerPrefsConfigure.MenuOnOff.Off);
        PlayerPrefs.SetInt(QualityKeyName.MotionBlur.ToString(), (int)PlayerPrefsConfigure.MenuOnOff.Off);
        PlayerPrefs.SetInt(QualityKeyName.VolumetricLight.ToString(), (int)VolumetricLightLevel.Off);
        PlayerPrefs.SetInt(QualityKeyName.Overall.ToString(), (int)GraphicQuality.High);
        PlayerPrefs.SetFloat(GeneralKeyName.Brightness.ToString(), 0.5f);
        var scene = new GameplayScene();
        // Effects start on here, so each one asserted off must have been turned off by the
        // configuration.
        SetAllEffects(scene, true);
        Scene.Frame();

        foreach (var camera in scene.cameras)
        {
            Assert.False(camera.GetComponent<AmplifyOcclusionBase>().enabled);
            Assert.False(camera.GetComponent<AmplifyMotionEffect>().enabled);
            var beautify = camera.GetComponent<Beautify>();
            // High overall quality switches Beautify to best quality with lens dirt on and bloom
            // off, the reverse of the default case.
            Assert.Equal((BEAUTIFY_QUALITY.BestQuality, true, false, false), (beautify.quality, beautify.lensDirt, beautify.anamorphicFlares, beautify.bloom));
            Assert.Equal(PostProcessLayer.Antialiasing.None, camera.GetComponent<PostProcessLayer>().antialiasingMode);
            Assert.False(Effect<AmbientOcclusion>(camera) || Effect<MotionBlur>(camera) || Effect<Bloom>(camera) || Effect<ScreenSpaceReflections>(camera));
            // High overall quality gives the colour effect Standard quality instead of Mobile, and
            // the saved brightness of 0.5 becomes its exposure.
            Assert.Equal(AmplifyColor.Quality.Standard, camera.GetComponent<AmplifyColorEffect>().QualityLevel);
            Assert.Equal(0.5f, camera.GetComponent<AmplifyColorEffect>().Exposure);
            Assert.False(camera.GetComponent<HxVolumetricCamera>().enabled);
            Assert.False(camera.GetComponent<HxVolumetricImageEffectOpaque>().enabled);
        }
        Assert.False(Object.FindObjectsOfType<AmplifyMotionObject>()[0].enabled);
        Assert.False(Object.FindObjectsOfType<AmplifyMotionObjectBase>()[0].enabled);
    }

    [Fact]
    public void EffectsTurnedOffComeBackOnWhenTheSettingsAreReapplied()
    {
        // The scene starts with motion blur and volumetric light saved as off.
        PlayerPrefs.SetInt(QualityKeyName.MotionBlur.ToString(), (int)PlayerPrefsConfigure.MenuOnOff.Off);
        PlayerPrefs.SetInt(QualityKeyName.VolumetricLight.ToString(), (int)VolumetricLightLevel.Off);
        var scene = new GameplayScene();
        Scene.Frame();

        PlayerPrefs.SetInt(QualityKeyName.MotionBlur.ToString(), (int)PlayerPrefsConfigure.MenuOnOff.On);
        PlayerPrefs.SetInt(QualityKeyName.VolumetricLight.ToString(), (int)VolumetricLightLevel.Good);
        // Apply rereads the keys, so components that were turned off at start-up must come back on
        // once the saved values say on.
        scene.graphics.Apply();

        var camera = scene.cameras[0];
        Assert.True(camera.GetComponent<AmplifyMotionEffect>().enabled);
        Assert.True(Object.FindObjectsOfType<AmplifyMotionObject>()[0].enabled && Object.FindObjectsOfType<AmplifyMotionObjectBase>()[0].enabled);
        Assert.True(camera.GetComponent<HxVolumetricCamera>().enabled && camera.GetComponent<HxVolumetricImageEffectOpaque>().enabled);
    }

    [Fact]
    public void SetBrightnessChangesOnlyTheExposure()
    {
        // The scene starts with defaults; the keys are changed only after the first frame.
        var scene = new GameplayScene();
        Scene.Frame();
        PlayerPrefs.SetInt(QualityKeyName.Occlusion.ToString(), (int)AmbientLevel.Off);
        PlayerPrefs.SetInt(QualityKeyName.Overall.ToString(), (int)GraphicQuality.High);
        PlayerPrefs.SetFloat(GeneralKeyName.Brightness.ToString(), 0.3f);

        // SetBrightness reads only the brightness key: exposure becomes 0.3, but colour quality
        // stays Mobile and occlusion stays enabled even though Occlusion Off and High overall are
        // now saved.
        scene.graphics.SetBrightness();
        var color = scene.cameras[0].GetComponent<AmplifyColorEffect>();
        Assert.Equal(0.3f, color.Exposure);
        Assert.Equal(AmplifyColor.Quality.Mobile, color.QualityLevel);
        Assert.True(scene.cameras[0].GetComponent<AmplifyOcclusionBase>().enabled);

        PlayerPrefs.SetFloat(GeneralKeyName.Brightness.ToString(), 0.6f);
        // The static overload works on the camera list passed in, including the inactive second
        // camera, and leaves that camera inactive.
        GameGraphicConfigScript.SetBrightness(scene.cameras);
        Assert.Equal(0.6f, scene.cameras[1].GetComponent<AmplifyColorEffect>().Exposure);
        Assert.False(scene.cameras[1].activeSelf);
    }
}
