/*
 * Tests of the charm manager in the gameplay scene: spawning charms on spawn points, saving them
 * under "CharmData", loading them on continue, restoring a saved state, and the burning charm's
 * rise-then-hide cycle. Each test builds a GameplayScene, changes manager settings before the
 * first Scene.Frame so the start-up code sees them, then inspects the spawned charm objects.
 */
using System.Linq;
using SaveGameFree;
using UnityEngine;
using Xunit;

public class CharmTests : SceneTest
{
    [Theory]
    [InlineData(3, 3)]
    [InlineData(10, 6)]
    public void NewGameSpawnsAtDistinctPointsAndSaves(int maxCharms, int spawned)
    {
        var scene = new GameplayScene();
        scene.charms.maxCharmToSpawn = maxCharms;
        Scene.Frame();

        var positions = scene.SpawnedCharms().Select(c => c.transform.position).ToArray();
        var points = scene.charms.charmSpawnPointGroup;
        // Spawn points that were used are the children of the group that end up deactivated, so
        // each charm's position should match one inactive child.
        var used = Enumerable.Range(0, points.childCount).Select(points.GetChild).Where(p => !p.gameObject.activeSelf).Select(p => p.position);
        // The second case allows 10 charms but expects 6, so the count is capped below the maximum
        // when 10 are allowed.
        Assert.Equal(spawned, positions.Distinct().Count());
        // Both sides are sorted by x because the spawn order need not follow the child order; this
        // relies on the points having distinct x values.
        Assert.Equal(used.OrderBy(p => p.x), positions.OrderBy(p => p.x));
        // The saved positions must be in the same order as SpawnedCharms returns the charms.
        Assert.Equal(positions, Saver.Load<SpawnedObjectDataClass>("CharmData").Position);
    }

    [Fact]
    public void ContinueRebuildsTheSavedPositionsAndStates()
    {
        var first = new GameplayScene();
        Scene.Frame();
        // Hiding the second charm before saving checks that the active state is stored along with
        // the position.
        first.SpawnedCharms()[1].SetActive(false);
        first.charms.SaveDataInfo();
        var saved = first.SpawnedCharms().Select(c => (c.transform.position, c.activeSelf)).ToArray();
        Scene.Unload();

        // With the mode set to continue, the next scene should rebuild the saved charms instead of
        // spawning a fresh set.
        PlayerPrefs.SetInt(MainMenuScript.GameMode.GameMode.ToString(), (int)MainMenuScript.Mode.CONTINUE_GAME);
        var second = new GameplayScene();
        Scene.Frame();
        Assert.Equal(saved, second.SpawnedCharms().Select(c => (c.transform.position, c.activeSelf)));
    }

    [Fact]
    public void RestoreBringsBackAMovedAndHiddenCharm()
    {
        var scene = new GameplayScene();
        Scene.Frame();
        // The save is taken before the charm is moved and hidden, so RestoreDataInfo has the
        // original position and active state to go back to.
        scene.charms.SaveDataInfo();
        var charm = scene.SpawnedCharms()[0];
        var position = charm.transform.position;
        charm.transform.position = new Vector3(50, 50, 50);
        charm.SetActive(false);

        scene.charms.RestoreDataInfo();
        Assert.Equal((position, true), (charm.transform.position, charm.activeSelf));
    }

    [Fact]
    public void BurningCharmRisesThenHidesAtTheManager()
    {
        var scene = new GameplayScene();
        // The manager is moved to a known point so the burning charm's hidden resting position can
        // be recognised.
        scene.charms.transform.position = new Vector3(5, 5, 5);
        Scene.Frame();
        var charm = scene.burningCharm.gameObject;

        scene.charms.SpawnBurningCharm(new Vector3(1, 0, 1));
        Scene.Frames(60);
        Assert.True(charm.activeSelf);
        // After 60 frames the charm is still visible and has risen from y 0 to 0.5, checked to two
        // decimals.
        Assert.Equal(0.5f, charm.transform.position.y, 2);

        Scene.Frames(61);
        // After 121 frames in all it is hidden and parked at the manager's position.
        Assert.Equal((false, new Vector3(5, 5, 5)), (charm.activeSelf, charm.transform.position));

        // Spawning again reuses the same object, shows it at the new point and restarts its timer,
        // so it is still active 60 frames later.
        scene.charms.SpawnBurningCharm(new Vector3(2, 0, 2));
        Assert.Equal((true, new Vector3(2, 0, 2)), (charm.activeSelf, charm.transform.position));
        Scene.Frames(60);
        Assert.True(charm.activeSelf);
    }
}
