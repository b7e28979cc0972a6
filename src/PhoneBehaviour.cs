/*
 * A component that only holds the phone's string list reference.
 */
using UnityEngine;

public class PhoneBehaviour : MonoBehaviour
{
    public StringListScriptableObject phoneStringList;
}
