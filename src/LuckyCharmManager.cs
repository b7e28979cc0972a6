/*
 * Places lucky charm prefabs on distinct, randomly chosen child spawn points when a new game
 * starts, and saves their positions, rotations and active flags to a JSON file through
 * SaveGameFree; for any other game mode it rebuilds the charms from that file instead. A static
 * reference, set while the manager is enabled, lets other code save the current charm state, roll
 * it back to the last saved data, or show the burning-charm object at a given point.
 */
using System.Collections.Generic;
using UnityEngine;
using SaveGameFree;

public class LuckyCharmManager : MonoBehaviour
{

    public static LuckyCharmManager luckyCharmManager;


    [Header("Prefab")]
    public GameObject luckyCharmPrefab;
    

    [Header("Charm Spawn Details")]
    public Transform charmSpawnPointGroup;
    public int maxCharmToSpawn;
    /// <summary>
    /// Position, Rotation and ActiveState are parallel lists whose index i describes
    /// spawnedCharm[i].
    /// </summary>
    SpawnedObjectDataClass spawnedData;//class for charm's position and rotation data
    List<Transform> charmSpawnPosition_List = new List<Transform>();
    List<GameObject> spawnedCharm = new List<GameObject>();


    [Header("Burning Charm")]
    public GameObject burningCharmObject;



    private string saveFileName = "CharmData";


    private void Start()
    {
        spawnedData = new SpawnedObjectDataClass();

        //initialize saver if it wasn't started
        if (!Saver.Initialized)
        {
            Saver.Initialize(FormatType.JSON, PathType.Absolute);
        }

        // PlayerPrefs.GetInt returns 0 when the key is absent, so a missing mode counts as a new
        // game only if NEW_GAME is 0.
        if ((PlayerPrefs.GetInt(MainMenuScript.GameMode.GameMode.ToString()) == (int)MainMenuScript.Mode.NEW_GAME))
        {
            // if max charm to spawn exceed the spawnpoint
            if (maxCharmToSpawn > charmSpawnPointGroup.childCount)
            {
                // Without this cap, SpawnCharm would keep retrying once every point is used; for
                // example, 8 requested with 5 points spawns 5.
                maxCharmToSpawn = charmSpawnPointGroup.childCount;
            }

            SpawnCharm();

        }
        else
        {
            SpawnOldCharm();
        }
    }

    /// <summary>
    /// The static reference is set only while the manager is enabled, so callers must check it for
    /// null.
    /// </summary>
    private void OnEnable()
    {
        luckyCharmManager = this;
    }

    private void OnDisable()
    {
        luckyCharmManager = null;
    }


    void SpawnOldCharm()
    {
        //load saved data
        spawnedData = Saver.Load<SpawnedObjectDataClass>(saveFileName);

        //instantiate game object and add to list
        int count = spawnedData.Position.Count;
        // Rotation and ActiveState are indexed up to the Position count, so the saved lists must
        // have equal lengths.
        for (int i = 0; i < count; i++)
        {
            //instantiate
            var spawnedObject = Instantiate(luckyCharmPrefab, spawnedData.Position[i], spawnedData.Rotation[i], this.transform);

            //set to saved activeness
            spawnedObject.SetActive(spawnedData.ActiveState[i]);

            //add to list
            spawnedCharm.Add(spawnedObject);
        }
    }

    void SpawnCharm()
    {
        ShuffleSpawnList();

        for (int i = 0; i < maxCharmToSpawn; i++)
        {
            // Picks among the shuffled points; a point that is already deactivated is rejected and
            // i-- repeats the iteration, so every charm lands on its own point.
            var ranNum = Random.Range(0, charmSpawnPointGroup.childCount);
            if (charmSpawnPosition_List[ranNum].gameObject.activeInHierarchy)
            {
                var spawnedObject = Instantiate(luckyCharmPrefab, charmSpawnPosition_List[ranNum].position, Quaternion.identity, this.transform);
                charmSpawnPosition_List[ranNum].gameObject.SetActive(false);

                //add object to spawn list and load location
                spawnedCharm.Add(spawnedObject);
                spawnedData.Position.Add(spawnedObject.transform.position);
                spawnedData.Rotation.Add(spawnedObject.transform.rotation);
                spawnedData.ActiveState.Add(true);
            }
            else
            {
                i--;
            }
        }
        // Written once, after every charm is placed.
        Saver.Save(spawnedData, saveFileName);
    }

    void ShuffleSpawnList()
    {
        var tempSpawnPoint_List = new List<Transform>();

        for (int i = 0; i < charmSpawnPointGroup.childCount; i++)
        {
            tempSpawnPoint_List.Add(charmSpawnPointGroup.GetChild(i));
        }

        // For example, with children A, B and C it picks from 3, then 2, then 1, removing each
        // pick, which gives a random order with every point appearing once.
        for (var i = charmSpawnPointGroup.childCount; i > 0; i--)
        {
            // Random.Range with ints excludes the upper bound, so this picks any of the i items left.
            var ranNum = Random.Range(0, i);
            charmSpawnPosition_List.Add(tempSpawnPoint_List[ranNum]);

            //remove chosen position from list
            tempSpawnPoint_List.RemoveAt(ranNum);
        }        
    }

    //// object-specific code to save info
    public void SaveDataInfo()
    {
        // Overwrites entries in place by index, so spawnedData must already hold one entry per
        // charm, as both spawn paths ensure.
        var count = spawnedCharm.Count;
        for (int i = 0; i < count; i++)
        {
            //update the save data
            spawnedData.Position[i] = spawnedCharm[i].transform.position;
            spawnedData.Rotation[i] = spawnedCharm[i].transform.rotation;
            spawnedData.ActiveState[i] = spawnedCharm[i].activeSelf;
        }
        Saver.Save(spawnedData, saveFileName);

    }

    public void RestoreDataInfo()
    {
        //restore the saved charm state
        var count = spawnedCharm.Count;
        // Reads the in-memory data last saved or loaded, not the file.
        for (var i = 0; i < count; i++)
        {
            spawnedCharm[i].transform.position = spawnedData.Position[i];
            spawnedCharm[i].transform.rotation = spawnedData.Rotation[i];
            spawnedCharm[i].SetActive(spawnedData.ActiveState[i]);
        }
    }

    public void SpawnBurningCharm(Vector3 startPosition)
    {
        // Position is set before activation, so when the object was inactive its OnEnable already
        // sees the start point; with BurningCharmScript attached, that restarts its float timer.
        burningCharmObject.transform.position = startPosition;

        burningCharmObject.SetActive(true);
    }

}
