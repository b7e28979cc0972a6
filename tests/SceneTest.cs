using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no saved settings and the Steam client in English.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Scene.Unload();
        PlayerPrefs.DeleteAll();
        Input.axes.Clear();
        Steamworks.SteamApps.clientLanguage = "english";
    }

    public void Dispose() => Scene.Unload();
}
