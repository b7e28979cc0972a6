// Stand-in for Hx Volumetric Lighting: the camera component with the settings that
// GraphicsConfigure sets, and the opaque image effect that it turns on and off.
public class HxVolumetricCamera : UnityEngine.MonoBehaviour
{
    public enum Resolution { Full, Half, Quarter }

    public Resolution resolution;
    public int SampleCount, DirectionalSampleCount, blurCount;
}

public class HxVolumetricImageEffectOpaque : UnityEngine.MonoBehaviour { }
