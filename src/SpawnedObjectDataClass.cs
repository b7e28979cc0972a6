using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved charm data; the three lists stay index-aligned.
/// </summary>
[System.Serializable]
public class SpawnedObjectDataClass
{
    public List<Vector3> Position = new List<Vector3>();
    public List<Quaternion> Rotation = new List<Quaternion>();
    public List<bool> ActiveState = new List<bool>();
}
