/*
 * Disables the RIKSubtitleSystem component on this object during Awake when the saved subtitle
 * option equals Off.
 */
using UnityEngine;

public class SubtitleManager : MonoBehaviour
{
    private void Awake()
    {
        if (PlayerPrefs.GetInt(GeneralKeyName.Subtitle.ToString()) == (int)PlayerPrefsConfigure.MenuOnOff.Off )
        {
            GetComponent<RIKSubtitleSystem>().enabled = false;
        }
    }
}
