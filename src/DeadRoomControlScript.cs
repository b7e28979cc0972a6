/*
 * Holds a guide-text string list reference, which is set from outside.
 */
using UnityEngine;

public class DeadRoomControlScript : MonoBehaviour
{
    public StringListScriptableObject guideTextScriptableObject;
}
