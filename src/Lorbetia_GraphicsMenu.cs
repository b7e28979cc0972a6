/*
 * Applies saved graphics options from PlayerPrefs to a list of camera GameObjects. A MonoBehaviour
 * holds the list. On Start and on each Apply it constructs a GraphicsConfigure, whose constructor
 * reads every option once and then sets whichever image-effect components each camera carries:
 * Amplify occlusion, motion and color, Beautify, the post-processing layer and volume overrides,
 * and volumetric lighting. Brightness alone can be reapplied through either SetBrightness without
 * touching the rest. After the camera loop, motion components across the whole scene are switched
 * to match the motion blur option.
 */
using UnityEngine;
using UnityEngine.UI;
using BeautifyEffect;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// Scene component that owns the camera list. GraphicsConfigure keeps no fields, so each full apply
/// rereads PlayerPrefs and sets everything again.
/// </summary>
public class GameGraphicConfigScript : MonoBehaviour
{
    /// <summary>
    /// Cameras to configure; an effect whose component is missing on a camera is skipped for that
    /// camera.
    /// </summary>
    public GameObject[] allCamerasInScene;

    private void Start()
    {
        // The constructed object is not kept, because all of the work happens inside its
        // constructor.
        new GraphicsConfigure(allCamerasInScene);
    }

    public void Apply()
    {
        // Rereads every saved option, so the new values must be written to PlayerPrefs before this
        // is called.
        new GraphicsConfigure(allCamerasInScene);
    }

    /// <summary>
    /// Reapplies only the saved brightness as Amplify Color exposure. Unlike the full apply, a
    /// stored 0 stays 0 instead of becoming 0.8, and PlayerPrefs.GetFloat returns 0 for a missing
    /// key.
    /// </summary>
    public void SetBrightness()
    {
        float brightness = PlayerPrefs.GetFloat(GeneralKeyName.Brightness.ToString());

        foreach (GameObject cameraVar in allCamerasInScene)
        {
            AmplifyColorEffect amplifyColorFxGameObject = cameraVar.GetComponent<AmplifyColorEffect>();
            if (amplifyColorFxGameObject != null)
                amplifyColorFxGameObject.Exposure = brightness;
        }
    }

    /// <summary>
    /// Static twin of the instance method for callers that hold their own camera array; it has the
    /// same zero and missing-key behaviour.
    /// </summary>
    public static void SetBrightness(GameObject[] allCameraList)
    {
        float brightness = PlayerPrefs.GetFloat(GeneralKeyName.Brightness.ToString());

        foreach (GameObject cameraVar in allCameraList)
        {
            AmplifyColorEffect amplifyColorFxGameObject = cameraVar.GetComponent<AmplifyColorEffect>();
            if (amplifyColorFxGameObject != null)
                amplifyColorFxGameObject.Exposure = brightness;
        }
    }
}

/// <summary>
/// Stateless configurer: the parameterless constructor does nothing, while the array constructor
/// applies all options at once.
/// </summary>
[System.Serializable]
public class GraphicsConfigure
{
    public GraphicsConfigure()
    {

    }

    public GraphicsConfigure(GameObject[] allCameraList)
    {
        StartProcess(allCameraList);
    }

    private void StartProcess(GameObject[] allCameraList)
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the default of each on/off option
        // depends on which MenuOnOff value is 0.
        bool FXAA = PlayerPrefs.GetInt(QualityKeyName.FXAA.ToString()) == (int)PlayerPrefsConfigure.MenuOnOff.On;
        int ambOcc = PlayerPrefs.GetInt(QualityKeyName.Occlusion.ToString());
        // Bloom is tested with != Off while FXAA and motion blur use == On, so a stored value that
        // is neither On nor Off enables bloom but leaves the other two off.
        bool bloom = PlayerPrefs.GetInt(QualityKeyName.Bloom.ToString()) != (int)PlayerPrefsConfigure.MenuOnOff.Off;
        bool motionBlur = PlayerPrefs.GetInt(QualityKeyName.MotionBlur.ToString()) == (int)PlayerPrefsConfigure.MenuOnOff.On;
        int volLight = PlayerPrefs.GetInt(QualityKeyName.VolumetricLight.ToString());
        // Every switch on overall quality has a default branch, so a value other than the listed
        // GraphicQuality cases takes the fullest settings.
        int overallQuality = PlayerPrefs.GetInt(QualityKeyName.Overall.ToString());
        float brightness = PlayerPrefs.GetFloat(GeneralKeyName.Brightness.ToString());

        // A stored brightness of 0, including a missing key, becomes 0.8 for this full apply only.
        if (brightness == 0)
            brightness = .8f;


        // Each effect is checked on its own for every camera, so one camera may receive only some
        // of the settings.
        foreach (GameObject cameraVar in allCameraList)
        {
            AmplifyOcclusionBase amplifyOcclusionGameObject = cameraVar.GetComponent<AmplifyOcclusionBase>();

            if (amplifyOcclusionGameObject != null)
            {
                
                // VeryHigh, High, Medium and Low enable occlusion at the matching sample level,
                // and Off disables it. Any other value matches no case and leaves the component as
                // it was.
                switch (ambOcc)
                {
                    case (int)AmbientLevel.VeryHigh:
                        {
                            amplifyOcclusionGameObject.enabled = true;
                            amplifyOcclusionGameObject.SampleCount = AmplifyOcclusionBase.SampleCountLevel.VeryHigh;
                            break;
                        }

                    case (int)AmbientLevel.High:
                        {
                            amplifyOcclusionGameObject.enabled = true;
                            amplifyOcclusionGameObject.SampleCount = AmplifyOcclusionBase.SampleCountLevel.High;
                            break;
                        }

                    case (int)AmbientLevel.Medium:
                        {
                            amplifyOcclusionGameObject.enabled = true;
                            amplifyOcclusionGameObject.SampleCount = AmplifyOcclusionBase.SampleCountLevel.Medium;
                            break;
                        }

                    case (int)AmbientLevel.Low:
                        {
                            amplifyOcclusionGameObject.enabled = true;
                            amplifyOcclusionGameObject.SampleCount = AmplifyOcclusionBase.SampleCountLevel.Low;
                            break;
                        }

                    case (int)AmbientLevel.Off:
                        {
                            amplifyOcclusionGameObject.enabled = false;
                            break;
                        }
                }
            }

            AmplifyMotionEffect amplifyMotionEffectGameObject = cameraVar.GetComponent<AmplifyMotionEffect>();
            if (amplifyMotionEffectGameObject != null)
            {
                // This camera-level toggle follows the same flag as the scene-wide motion objects
                // handled after the loop.
                amplifyMotionEffectGameObject.enabled = motionBlur;
            }


            Beautify beautifyGameObject = cameraVar.GetComponent<Beautify>();

            if (beautifyGameObject != null)
            {
                // Beautify quality uses BestPerformance for Low and Mid, and BestQuality for High
                // and any other value.
                switch (overallQuality)
                {
                    case (int)GraphicQuality.Mid:
                    case (int)GraphicQuality.Low:
                        {
                            beautifyGameObject.quality = BEAUTIFY_QUALITY.BestPerformance;
                            break;
                        }

                    default:
                        {
                            beautifyGameObject.quality = BEAUTIFY_QUALITY.BestQuality;
                            break;
                        }
                }

                // Low gets neither lens dirt nor anamorphic flares, Mid and High get lens dirt
                // only, and any other value gets both. High is grouped with Mid here but with the
                // top tier in the switch above.
                switch (overallQuality)
                {
                    case (int)GraphicQuality.Low:
                        {
                            beautifyGameObject.lensDirt = beautifyGameObject.anamorphicFlares = false;
                            break;
                        }
                    case (int)GraphicQuality.Mid:
                    case (int)GraphicQuality.High:
                        {
                            beautifyGameObject.lensDirt = true;
                            beautifyGameObject.anamorphicFlares = false;
                            break;
                        }

                    default:
                        {
                            beautifyGameObject.lensDirt = true;
                            beautifyGameObject.anamorphicFlares = true;
                            break;
                        }
                }

                // The same bloom flag is also set on the profile's Bloom override below, so both
                // bloom paths agree.
                beautifyGameObject.bloom = bloom;
            }

            PostProcessLayer PostProcessLayerValue = cameraVar.GetComponent<PostProcessLayer>();

            if (PostProcessLayerValue != null)
            {
                // With FXAA on, the layer uses fast approximate antialiasing; with it off, the
                // layer uses no antialiasing at all.
                if (FXAA)
                    PostProcessLayerValue.antialiasingMode = PostProcessLayer.Antialiasing.FastApproximateAntialiasing;
                else
                    PostProcessLayerValue.antialiasingMode = PostProcessLayer.Antialiasing.None;

            }

            PostProcessVolume PostProcessVolumeValue = cameraVar.GetComponent<PostProcessVolume>();

            if (PostProcessVolumeValue != null)
            {
                // Settings are changed through the volume's profile property, which in the
                // post-processing stack works on an instance for this volume rather than on the
                // shared asset.
                PostProcessProfile postProcessProfileValue = PostProcessVolumeValue.profile;

                ScreenSpaceReflections ssr;

                // Every overall-quality branch disables screen-space reflections, so the effect
                // ends up off whenever the profile contains it.
                if (postProcessProfileValue.TryGetSettings(out ssr))
                {
                    switch (overallQuality)
                    {
                        case (int)GraphicQuality.Low:
                        case (int)GraphicQuality.Mid:
                            {
                                ssr.enabled.value = false;
                                break;
                            }

                        case (int)GraphicQuality.High:
                            {
                                ssr.enabled.value = false;
                                break;
                            }

                        default:
                            {
                                ssr.enabled.value = false;
                                break;
                            }
                    }
                }


                UnityEngine.Rendering.PostProcessing.AmbientOcclusion ao;

                if (postProcessProfileValue.TryGetSettings(out ao))
                {
                    // Post-process AO sits one step below the Amplify occlusion level: VeryHigh
                    // gives High, High gives Medium, Medium gives Low and Low gives Lowest. Off
                    // disables it, and any other value leaves it unchanged.
                    switch (ambOcc)
                    {
                        case (int)AmbientLevel.VeryHigh:
                            {
                                ao.enabled.value = true;
                                ao.quality.value = AmbientOcclusionQuality.High;
                                break;
                            }

                        case (int)AmbientLevel.High:
                            {
                                ao.enabled.value = true;
                                ao.quality.value = AmbientOcclusionQuality.Medium;
                                break;
                            }

                        case (int)AmbientLevel.Medium:
                            {
                                ao.enabled.value = true;
                                ao.quality.value = AmbientOcclusionQuality.Low;
                                break;
                            }

                        case (int)AmbientLevel.Low:
                            {
                                ao.enabled.value = true;
                                ao.quality.value = AmbientOcclusionQuality.Lowest;
                                break;
                            }

                        case (int)AmbientLevel.Off:
                            {
                                ao.enabled.value = false;
                                break;
                            }
                    }
                }

                UnityEngine.Rendering.PostProcessing.MotionBlur mb;

                // TryGetSettings returns false when the profile lacks the override and does not
                // add one, so motion blur and bloom are toggled only where the profile already has
                // them.
                if (postProcessProfileValue.TryGetSettings(out mb))
                {
                    mb.enabled.value = motionBlur;
                }

                UnityEngine.Rendering.PostProcessing.Bloom bloomValue;

                if (postProcessProfileValue.TryGetSettings(out bloomValue))
                {
                    bloomValue.enabled.value = bloom;
                }
            }

            AmplifyColorEffect amplifyColorFxGameObject = cameraVar.GetComponent<AmplifyColorEffect>();
            if (amplifyColorFxGameObject != null)
            {
                // Color grading uses Mobile quality for Low and Mid, and Standard for High and any
                // other value.
                switch (overallQuality)
                {
                    case (int)GraphicQuality.Low:
                        {
                            amplifyColorFxGameObject.QualityLevel = AmplifyColor.Quality.Mobile;
                            break;
                        }
                    case (int)GraphicQuality.Mid:
                        {
                            amplifyColorFxGameObject.QualityLevel = AmplifyColor.Quality.Mobile;
                            break;
                        }

                    case (int)GraphicQuality.High:
                        {
                            amplifyColorFxGameObject.QualityLevel = AmplifyColor.Quality.Standard;
                            break;
                        }

                    default:
                        {
                            amplifyColorFxGameObject.QualityLevel = AmplifyColor.Quality.Standard;
                            break;
                        }
                }

                // Exposure gets the brightness after the zero substitution: a stored 0 gives 0.8,
                // while a stored 1.2 gives 1.2.
                amplifyColorFxGameObject.Exposure = brightness;
            }


            // The opaque effect is fetched here but synced only when the volumetric camera exists;
            // otherwise it is left as it was.
            HxVolumetricCamera hxCameraGameObject = cameraVar.GetComponent<HxVolumetricCamera>();
            HxVolumetricImageEffectOpaque opaqueImgValue = cameraVar.GetComponent<HxVolumetricImageEffectOpaque>();

            if (hxCameraGameObject != null)
            {
                // Best uses full resolution with 16 samples and 3 blur passes, Better uses half
                // resolution with 8 and 2, and Good uses quarter resolution with 4 and 2. Off
                // disables the camera, and any other value leaves it unchanged.
                switch (volLight)
                {
                    case (int)VolumetricLightLevel.Best:
                        {
                            hxCameraGameObject.enabled = true;

                            hxCameraGameObject.resolution = HxVolumetricCamera.Resolution.Full;
                            hxCameraGameObject.SampleCount = 16;
                            hxCameraGameObject.DirectionalSampleCount = 16;
                            hxCameraGameObject.blurCount = 3;
                            break;
                        }

                    case (int)VolumetricLightLevel.Better:
                        {
                            hxCameraGameObject.enabled = true;

                            hxCameraGameObject.resolution = HxVolumetricCamera.Resolution.Half;
                            hxCameraGameObject.SampleCount = 8;
                            hxCameraGameObject.DirectionalSampleCount = 8;
                            hxCameraGameObject.blurCount = 2;
                            break;
                        }

                    case (int)VolumetricLightLevel.Good:
                        {
                            hxCameraGameObject.enabled = true;

                            hxCameraGameObject.resolution = HxVolumetricCamera.Resolution.Quarter;
                            hxCameraGameObject.SampleCount = 4;
                            hxCameraGameObject.DirectionalSampleCount = 4;
                            hxCameraGameObject.blurCount = 2;
                            break;
                        }

                    case (int)VolumetricLightLevel.Off:
                        {
                            hxCameraGameObject.enabled = false;
                            break;
                        }
                }

                // The opaque image effect goes on and off with the camera.
                if (opaqueImgValue != null)
                    opaqueImgValue.enabled = hxCameraGameObject.enabled;
            }


            // A camera tagged Phone Camera is deactivated on every full apply, whatever the
            // options, after its effects have been set.
            if (cameraVar.CompareTag("Phone Camera"))
            {
                cameraVar.gameObject.SetActive(false);
            }
        }



        // Per-object Amplify Motion components are found across the whole scene, not just on the
        // cameras, and follow the motion blur setting.
        AmplifyMotionObject[] allAmpMotionObjects = UnityEngine.Object.FindObjectsOfType<AmplifyMotionObject>();
        // Runs once after all cameras rather than once per camera. FindObjectsOfType returns
        // components on active objects only, so components on inactive objects keep their previous
        // state.
        int loopCount = allAmpMotionObjects.Length;

        for (int i = 0; i < loopCount; i++)
        {
            allAmpMotionObjects[i].enabled = motionBlur;
        }

        // The base-type search gets the same motion blur flag, so a component found by both
        // searches ends with the same value.
        AmplifyMotionObjectBase[] allAmpMotionObjectsBase = UnityEngine.Object.FindObjectsOfType<AmplifyMotionObjectBase>();
        loopCount = allAmpMotionObjectsBase.Length;

        for (int i = 0; i < loopCount; i++)
        {
            allAmpMotionObjectsBase[i].enabled = motionBlur;
        }
    }
}
