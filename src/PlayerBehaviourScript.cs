/*
 * Registers the enabled player in GameManager.playerBehaviourScript, clears it on disable, and
 * links to its phone.
 */
using UnityEngine;

public class PlayerBehaviourScript : MonoBehaviour
{
    public PhoneBehaviour phoneBehaviour;

    private void OnEnable()
    {
        GameManager.playerBehaviourScript = this;
    }

    private void OnDisable()
    {
        GameManager.playerBehaviourScript = null;
    }
}
