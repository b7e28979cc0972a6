using UnityEngine;

/// <summary>
/// The subtitle component that SubtitleManager turns off when the saved setting is Off.
/// </summary>
public class RIKSubtitleSystem : MonoBehaviour
{
}
