// The start: plays Unity's part for one gameplay scene.
// dotnet run --project example -- LANGUAGE MODE   (LANGUAGE: english, schinese, tchinese; MODE: new, continue)
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using BeautifyEffect;

// Missing arguments give English. Any second argument other than "continue" means a new game, so
// "-- schinese" starts a new game in schinese.
string language = args.Length > 0 ? args[0] : "english";
bool continueGame = args.Length > 1 && args[1] == "continue";

// What the Steam client and the main menu would have set.
Steamworks.SteamApps.clientLanguage = language;
// The key is the enum name "GameMode", and the stored value is 0 for a new game or 1 for continue.
PlayerPrefs.SetInt(MainMenuScript.GameMode.GameMode.ToString(), (int)(continueGame ? MainMenuScript.Mode.CONTINUE_GAME : MainMenuScript.Mode.NEW_GAME));

var scene = new GameplayScene();
// A coroutine started during construction or in Start that yields null resumes only at the end of
// the second frame, because Step schedules it for the next frame count.
Scene.Frames(2);

foreach (var camera in scene.cameras)
{
    var profile = camera.GetComponent<PostProcessVolume>().profile;
    profile.TryGetSettings(out AmbientOcclusion ao);
    profile.TryGetSettings(out UnityEngine.Rendering.PostProcessing.MotionBlur motionBlur);
    profile.TryGetSettings(out Bloom bloom);
    profile.TryGetSettings(out ScreenSpaceReflections ssr);
    var occlusion = camera.GetComponent<AmplifyOcclusionBase>();
    var beautify = camera.GetComponent<Beautify>();
    var color = camera.GetComponent<AmplifyColorEffect>();
    var volumetric = camera.GetComponent<HxVolumetricCamera>();
    Console.WriteLine($"{camera.name}: active {camera.activeSelf}; occlusion {occlusion.enabled} {occlusion.SampleCount}; "
        + $"motion {camera.GetComponent<AmplifyMotionEffect>().enabled}; beautify {beautify.quality} lens dirt {beautify.lensDirt} flares {beautify.anamorphicFlares} bloom {beautify.bloom}; "
        + $"AA {camera.GetComponent<PostProcessLayer>().antialiasingMode}; SSR {ssr.enabled.value} AO {ao.enabled.value} {ao.quality.value} motion blur {motionBlur.enabled.value} bloom {bloom.enabled.value}; "
        + $"color {color.QualityLevel} exposure {color.Exposure}; volumetric {volumetric.enabled} {volumetric.resolution} {volumetric.SampleCount}");
}

Console.WriteLine($"Resume: {scene.localization.UI_Resume.text}; motion blur: {scene.localization.UI_MotionBlurText.text}; phone note: {scene.localization.note_Charms.text}");
Console.WriteLine("Charms: " + string.Join(" ", scene.SpawnedCharms().Select(charm => charm.transform.position)));

// The player raises the phone and turns the wheel in three times, then out once.
scene.zoom.gameObject.SetActive(true);
Scene.Frame();
Console.WriteLine($"Hint: {scene.hints.hintText.text}");
foreach (float wheel in new[] { 1f, 1f, 1f, -1f })
{
    // Each wheel value lasts one frame, so only that frame's Update calls see it through GetAxis.
    Input.axes["Mouse ScrollWheel"] = wheel;
    Scene.Frame();
    Input.axes["Mouse ScrollWheel"] = 0f;
    Console.WriteLine($"Wheel {wheel}: field of view {scene.zoom.targetCamera.fieldOfView}; hint: {scene.hints.hintText.text}");
}

Console.WriteLine($"Subtitles on: {scene.subtitles.GetComponent<RIKSubtitleSystem>().enabled}");

scene.charms.SpawnBurningCharm(new Vector3(4, 1, 4));
// At the default 1/60 s step, 60 frames make 1 s, which is under the floatingDuration of 2 set by
// the scene; the 90 frames after bring the total to 2.5 s.
Scene.Frames(60);
Console.WriteLine($"Burning charm floating: {scene.burningCharm.transform.position}, shown {scene.burningCharm.gameObject.activeSelf}");
Scene.Frames(90);
Console.WriteLine($"Burning charm after: {scene.burningCharm.transform.position}, shown {scene.burningCharm.gameObject.activeSelf}");
// Runs OnDisable on each live, enabled behaviour, which clears static references such as
// GameManager.GMSelf.
Scene.Unload();
