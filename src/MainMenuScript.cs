using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// The PlayerPrefs key that holds the chosen Mode.
    /// </summary>
    public enum GameMode
    {
        GameMode
    }

    public enum Mode
    {
        NEW_GAME = 0,
        CONTINUE_GAME
    }
}
