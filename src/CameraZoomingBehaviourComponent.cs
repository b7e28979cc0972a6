/*
 * Lets the mouse wheel step a camera through a list of field-of-view presets and eases the camera
 * toward the selected one every frame; it also tells the hint system when zoom is shown, used or
 * left.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Project/Phone/Camera Zooming Component")]
public class CameraZoomingBehaviourComponent : MonoBehaviour
{
    [Header("Camera To Zoom")]
    public Camera targetCamera;

    
    [Header("Zoom Details")]
    public float[] FOV_Value = {70, 50, 30};
    public float fovAdjustSpeed = 67f;



    /// <summary>
    /// Index into FOV_Value; the clamps below keep it within 0..Length-1.
    /// </summary>
    int currentZoomValue;


    private void OnEnable()
    {
        if (HintSystemScript.instance != null)
        {
            HintSystemScript.instance.ZoomHint_DisplayScrollToZoomGuideText();
        }
    }


    private void OnDisable()
    {
        if (HintSystemScript.instance != null)
        {
            HintSystemScript.instance.ZoomHint_HideHintGuide();
            HintSystemScript.instance.Hint_LookForDoll();
        }
    }



    private void Update()
    {
        ZoomBehaviourV2();
    }


    private void ZoomBehaviourV2()
    {
        // Scrolling up moves to the next preset: with the default {70, 50, 30}, index 0 to 1 gives
        // 50, and a further scroll from index 2 clamps back to 2, so the view narrows to 30 at
        // most.
        if (NORMELORInputManager.GetMouseScrollAxis() >= 0.01f)
        {        
            if (currentZoomValue >= 0 && currentZoomValue <= FOV_Value.Length - 1)
            {
                currentZoomValue++;
                currentZoomValue = Mathf.Clamp(currentZoomValue, 0, FOV_Value.Length - 1);
            }

            if(!GameManager.GMSelf.demoGame)
            {
                HintSystemScript.instance.ZoomHint_ZoomMode();
            }

        }


        if (NORMELORInputManager.GetMouseScrollAxis() <= -0.01f)
        {
            if (currentZoomValue >= 0 && currentZoomValue <= FOV_Value.Length - 1)
            {
                currentZoomValue--;
                currentZoomValue = Mathf.Clamp(currentZoomValue, 0, FOV_Value.Length - 1);
            }
            
            if (!GameManager.GMSelf.demoGame)
            {
                HintSystemScript.instance.ZoomHint_ZoomMode();
            }
        }

        // Mathf.Lerp clamps t to 1, so at 60 fps 67 × 0.0167 ≈ 1.1 sets the field of view straight
        // to the preset.
        targetCamera.fieldOfView = Mathf.Lerp(targetCamera.fieldOfView, FOV_Value[currentZoomValue], fovAdjustSpeed * Time.deltaTime);
    }

}
