/// <summary>
/// PlayerPrefs key names of the general settings.
/// </summary>
public enum GeneralKeyName
{
    Brightness,
    Subtitle
}

/// <summary>
/// PlayerPrefs key names of the graphics settings.
/// </summary>
public enum QualityKeyName
{
    FXAA,
    Occlusion,
    Bloom,
    MotionBlur,
    VolumetricLight,
    Overall
}

/// <summary>
/// Ambient occlusion levels, in the order of the five-option dropdown.
/// </summary>
public enum AmbientLevel
{
    VeryHigh,
    High,
    Medium,
    Low,
    Off
}

/// <summary>
/// Volumetric light levels, in the order of the four-option dropdown with Off.
/// </summary>
public enum VolumetricLightLevel
{
    Best,
    Better,
    Good,
    Off
}

public enum GraphicQuality
{
    Low,
    Mid,
    High
}
