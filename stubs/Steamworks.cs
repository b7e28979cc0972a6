// Stand-in for the Steam client, as Steamworks.NET and its SteamManager script reach it:
// Initialized while an enabled SteamManager is in the scene, and the language that the host set
// for the client.
public class SteamManager : UnityEngine.MonoBehaviour
{
    static SteamManager instance;

    public static bool Initialized => instance != null;

    private void OnEnable()
    {
        instance = this;
    }

    private void OnDisable()
    {
        if (instance == this) instance = null;
    }
}

namespace Steamworks
{
    public static class SteamApps
    {
        /// <summary>The client's language, as the host sets it.</summary>
        public static string clientLanguage = "english";

        public static string GetCurrentGameLanguage() => clientLanguage;
    }
}
