/*
 * Reads the scroll wheel axis, which is 0 for a frame with no scroll input.
 */
using UnityEngine;

public static class NORMELORInputManager
{
    public static float GetMouseScrollAxis()
    {
        return Input.GetAxis("Mouse ScrollWheel");
    }
}
