/*
 * Builds the scene on the stub engine, whose objects are kept in Scene.objects. Add creates each
 * GameObject and parents it under the root unless another parent is given; AddCamera, Label and
 * Strings build on Add, and FillElements fills LocalizationManager's fields by reflection from
 * their types. Lifecycle calls depend on order: an object counts as live only while it is active
 * in the hierarchy, so nothing added before the final root.SetActive(true) gets Awake or OnEnable
 * until then. Program reads the public fields to drive the scene and print its state.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering.PostProcessing;
using BeautifyEffect;

/// <summary>
/// One gameplay scene built from the project's classes, as a scene load does: every object is made
/// under an inactive root, its fields are set, then the root is switched on. String lists hold
/// placeholder lines ("schinese 12"), textures are blank.
/// </summary>
public class GameplayScene
{
    public readonly GameObject root = new GameObject("Gameplay Scene");
    public readonly GameObject[] cameras;
    public readonly GameGraphicConfigScript graphics;
    public readonly CameraZoomingBehaviourComponent zoom;
    public readonly HintSystemScript hints;
    public readonly GameObject subtitles;
    public readonly LocalizationManager localization;
    public readonly LuckyCharmManager charms;
    public readonly BurningCharmScript burningCharm;

    public GameplayScene()
    {
        // With the root off, every object that Add attaches under it is not live, so AddComponent
        // runs no Awake or OnEnable. Without this step those calls would run at once, before
        // fields such as targetCamera or hintText are set.
        root.SetActive(false);

        var moving = Add("Moving Prop");
        moving.AddComponent<AmplifyMotionObject>();
        moving.AddComponent<AmplifyMotionObjectBase>();

        cameras = new[] { AddCamera("Main Camera"), AddCamera("Phone Camera") };
        cameras[1].tag = "Phone Camera";
        zoom = cameras[1].AddComponent<CameraZoomingBehaviourComponent>();
        zoom.targetCamera = cameras[1].GetComponent<Camera>();
        graphics = Add("Graphics").AddComponent<GameGraphicConfigScript>();
        graphics.allCamerasInScene = cameras;

        Add("Game Manager").AddComponent<GameManager>();
        var player = Add("Player").AddComponent<PlayerBehaviourScript>();
        player.phoneBehaviour = Add("Phone", player.transform).AddComponent<PhoneBehaviour>();
        // The phone always gets English placeholder lines, whatever language Program sets.
        player.phoneBehaviour.phoneStringList = Strings("english");

        hints = Add("Hint System").AddComponent<HintSystemScript>();
        hints.hintText = Add("Hint Text", hints.transform).AddComponent<Text>();
        // Guide lines run from "english 0" to "english 39"; HintSystemScript shows entries 0 to 2,
        // so ZoomHint_ZoomMode shows "english 1".
        hints.guideTextList = Strings("english");

        subtitles = Add("Subtitles");
        subtitles.AddComponent<NORMELORSubtitleSystem>();
        subtitles.AddComponent<RIKSubtitleSystem>();
        subtitles.AddComponent<SubtitleManager>();

        Add("Steam").AddComponent<SteamManager>();
        localization = Add("Localization").AddComponent<LocalizationManager>();
        FillElements(localization);

        charms = Add("Lucky Charm Manager").AddComponent<LuckyCharmManager>();
        charms.maxCharmToSpawn = 3;
        charms.charmSpawnPointGroup = Add("Charm Spawn Points").transform;
        // Spawn point i sits at (2i, 0, 10 - i): i = 0 gives (0, 0, 10) and i = 5 gives (10, 0,
        // 5). They are children of the group, not of the manager, so SpawnedCharms does not count
        // them.
        for (int i = 0; i < 6; i++)
            Add("Spawn Point " + i, charms.charmSpawnPointGroup).transform.position = new Vector3(i * 2, 0, 10 - i);
        // Prefabs stays off after the root goes on, so the charm template under it never becomes
        // live and its components never get Awake or OnEnable.
        var prefabs = Add("Prefabs");
        prefabs.SetActive(false);
        charms.luckyCharmPrefab = Add("Lucky Charm", prefabs.transform);
        charms.luckyCharmPrefab.AddComponent<MeshRenderer>();

        burningCharm = Add("Burning Charm").AddComponent<BurningCharmScript>();
        burningCharm.luckyCharmManager = charms.gameObject;
        burningCharm.floatingSpeed = 0.5f;
        burningCharm.floatingDuration = 2f;
        // It is turned off while the root is still off, so it stays asleep when the root is
        // switched on until something activates it.
        burningCharm.gameObject.SetActive(false);
        charms.burningCharmObject = burningCharm.gameObject;

        // Wakes the tree depth first: each object's behaviours in the order they were added
        // (Awake, then OnEnable if enabled), then its children.
        root.SetActive(true);
    }

    /// <summary>The charms that the manager spawned, as its children.</summary>
    public GameObject[] SpawnedCharms() =>
        Enumerable.Range(0, charms.transform.childCount).Select(i => charms.transform.GetChild(i).gameObject).ToArray();

    GameObject Add(string name, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        // The new object is live until it is attached here under the inactive root; SetParent
        // refreshes it, so it turns not live before any component is added.
        gameObject.transform.SetParent(parent ?? root.transform);
        return gameObject;
    }

    GameObject AddCamera(string name)
    {
        var camera = Add(name);
        camera.AddComponent<Camera>();
        camera.AddComponent<AmplifyOcclusionBase>();
        camera.AddComponent<AmplifyMotionEffect>();
        camera.AddComponent<Beautify>();
        camera.AddComponent<PostProcessLayer>();
        // All four settings must stay in the profile, because Program takes each one through
        // TryGetSettings and reads its enabled value without a null check.
        camera.AddComponent<PostProcessVolume>().profile = new PostProcessProfile
        {
            settings = { new ScreenSpaceReflections(), new AmbientOcclusion(), new MotionBlur(), new Bloom() }
        };
        camera.AddComponent<AmplifyColorEffect>();
        camera.AddComponent<HxVolumetricCamera>();
        camera.AddComponent<HxVolumetricImageEffectOpaque>();
        return camera;
    }

    /// <summary>
    /// Each call makes a new list, so no two fields share one.
    /// </summary>
    static StringListScriptableObject Strings(string language) =>
        new StringListScriptableObject { stringTextList = Enumerable.Range(0, 40).Select(i => language + " " + i).ToList() };

    Text Label(string name)
    {
        var text = Add(name).AddComponent<Text>();
        text.text = name;
        return text;
    }

    /// <summary>Fills every element field of the manager, as the scene's data would.</summary>
    void FillElements(LocalizationManager manager)
    {
        foreach (var field in typeof(LocalizationManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            string name = field.Name;
            var type = field.FieldType;
            // Unmatched field types, private fields included, stay unset. A string list field
            // whose name starts with "sc" or ends with "_SC" gets "schinese 0" onward, and any
            // other gets "tchinese 0" onward; for example "guide_SC" gives schinese and "guide_TC"
            // gives tchinese.
            if (type == typeof(Text))
                field.SetValue(manager, Label(name));
            else if (type == typeof(GameObject))
                field.SetValue(manager, Add(name));
            else if (type == typeof(MeshRenderer))
                field.SetValue(manager, Add(name).AddComponent<MeshRenderer>());
            else if (type == typeof(DeadRoomControlScript))
                field.SetValue(manager, Add(name).AddComponent<DeadRoomControlScript>());
            else if (type == typeof(StringListScriptableObject))
                field.SetValue(manager, Strings(name.StartsWith("sc") || name.EndsWith("_SC") ? "schinese" : "tchinese"));
            else if (type == typeof(TutorialBannerData))
                field.SetValue(manager, new TutorialBannerData { bannerRenderer = Add(name).AddComponent<MeshRenderer>(), SC = new Texture { name = "schinese " + name }, TC = new Texture { name = "tchinese " + name } });
            else if (type == typeof(TextBannerData))
                field.SetValue(manager, new TextBannerData { ui_Text = Label(name), SC = "schinese " + name, TC = "tchinese " + name });
            else if (type == typeof(Dropdown[]))
            {
                // Each Dropdown[] field gets a one-element array whose dropdown offers "Option 0"
                // to "Option 4".
                var dropdown = Add(name).AddComponent<Dropdown>();
                dropdown.options = Enumerable.Range(0, 5).Select(i => new Dropdown.OptionData { text = "Option " + i }).ToList();
                field.SetValue(manager, new[] { dropdown });
            }
        }
    }
}
