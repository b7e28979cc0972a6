/*
 * Publishes the enabled hint system through the static instance and shows fixed lines of
 * guideTextList on hintText. Each zoom or hint method picks one of three line indices; for
 * example, ZoomHint_ZoomMode writes list entry 1 and activates the text's object, and hiding only
 * deactivates that object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one guide line of guideTextList at a time on the hint Text.
/// </summary>
public class HintSystemScript : MonoBehaviour
{
    public static HintSystemScript instance;

    public Text hintText;
    public StringListScriptableObject guideTextList;
    public StringListScriptableObject bookDetailsStringFile;

    const int scrollToZoomLine = 0, zoomModeLine = 1, lookForDollLine = 2;

    private void OnEnable()
    {
        instance = this;
    }

    private void OnDisable()
    {
        instance = null;
    }

    public void ZoomHint_DisplayScrollToZoomGuideText()
    {
        ShowGuide(scrollToZoomLine);
    }

    public void ZoomHint_ZoomMode()
    {
        ShowGuide(zoomModeLine);
    }

    public void Hint_LookForDoll()
    {
        ShowGuide(lookForDollLine);
    }

    public void ZoomHint_HideHintGuide()
    {
        hintText.gameObject.SetActive(false);
    }

    private void ShowGuide(int line)
    {
        // Throws if the list holds fewer entries than the index asked for.
        hintText.text = guideTextList.stringTextList[line];
        hintText.gameObject.SetActive(true);
    }
}
