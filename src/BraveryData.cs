/*
 * Holds serializable tuning data for bravery effects: audio mixers and snapshot arrays for
 * heartbeat and breathing, a blur effect reference, and blur and speed-reduction values for levels
 * 3 and 4. The classes are plain data with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

[System.Serializable]
public class BraveryLevel
{
    public float blurRadius;
    /// <summary>
    /// The speed reduction is a percentage, and the Inspector limits it to the 0 to 100 range.
    /// </summary>
    [Range(0.0f, 100.0f)]
    public float percentageOfReduceForSpeed;
}

[System.Serializable]
public class BraveryEffectData
{
    [Header("Heart")]
    public AudioMixer heartBeatMixer;
    [Tooltip("First 1 is always level 1, then level 2....")]
    public AudioMixerSnapshot[] heartBeatSnapShot;

    [HideInInspector]
    public CameraFilterPack_Blur_BlurHole blurEffect;

    [Header("Breathing")]
    public AudioMixer mixer_Breathing;
    public AudioMixerSnapshot[] mixersSnapshot_Breathing;


    [Header("Level 3")]
    public BraveryLevel level3BraveryData;

    [Header("Level 4")]
    public BraveryLevel level4BraveryData;

    [Space(2)]
    [Tooltip("The value will use for level 2 and level 3")]
    public float[] timeIntervalToSpawnAgent = new float[2];

    [Header("Bravery Blur")]
    public float blurInSpeed = 2f;
}
