/*
 * Publishes the enabled subtitle system through the static subSystem and clears it on disable; its
 * content list starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class NORMELORSubtitleSystem : MonoBehaviour
{
    public static NORMELORSubtitleSystem subSystem;

    public List<SubtitlesContent> subtitlesContentData = new List<SubtitlesContent>();

    private void OnEnable()
    {
        subSystem = this;
    }

    private void OnDisable()
    {
        subSystem = null;
    }
}
