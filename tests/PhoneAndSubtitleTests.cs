/*
 * Tests the zoom component, which steps the camera's field of view with the mouse wheel and
 * updates the hint text, and checks that a saved subtitle setting turns the subtitle system off.
 */
using UnityEngine;
using Xunit;

public class PhoneAndSubtitleTests : SceneTest
{
    [Fact]
    public void WheelStepsThroughTheFieldsOfViewAndDrivesTheHints()
    {
        var scene = new GameplayScene();
        Scene.Frame();
        var camera = scene.zoom.targetCamera;

        // Enabling the zoom object shows the first hint at once; the field of view is set to 70 on
        // the next frame.
        scene.zoom.gameObject.SetActive(true);
        Assert.Equal("english 0", scene.hints.hintText.text);
        Scene.Frame();
        Assert.Equal(70f, camera.fieldOfView);

        // Each +1 wheel step narrows the view by 20 and stops at 30 (70 → 50 → 30 → 30); a −1 step
        // widens it back to 50.
        float[] expected = { 50, 30, 30, 50 };
        float[] wheel = { 1, 1, 1, -1 };
        for (int i = 0; i < wheel.Length; i++)
        {
            Input.axes["Mouse ScrollWheel"] = wheel[i];
            Scene.Frame();
            Assert.Equal(expected[i], camera.fieldOfView);
            Assert.Equal("english 1", scene.hints.hintText.text);
        }

        // Disabling zoom shows the third hint and leaves the hint text active.
        scene.zoom.gameObject.SetActive(false);
        Assert.Equal("english 2", scene.hints.hintText.text);
        Assert.True(scene.hints.hintText.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void SavedOffTurnsSubtitlesOff(bool savedOff, bool subtitlesOn)
    {
        // Only a saved Off disables subtitles; with no key saved they stay enabled.
        if (savedOff) PlayerPrefs.SetInt(GeneralKeyName.Subtitle.ToString(), (int)PlayerPrefsConfigure.MenuOnOff.Off);
        var scene = new GameplayScene();

        Assert.Equal(subtitlesOn, scene.subtitles.GetComponent<RIKSubtitleSystem>().enabled);
    }
}
