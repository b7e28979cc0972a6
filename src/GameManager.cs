/*
 * Keeps the static GMSelf pointing at the enabled manager and clears it on disable;
 * PlayerBehaviourScript sets playerBehaviourScript.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager GMSelf;
    public static PlayerBehaviourScript playerBehaviourScript;

    public bool demoGame;

    private void OnEnable()
    {
        GMSelf = this;
    }

    private void OnDisable()
    {
        GMSelf = null;
    }
}
