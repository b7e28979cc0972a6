// Stand-in for the Amplify Occlusion, Amplify Motion and Amplify Color image effects: plain
// components with the settings that GraphicsConfigure sets.
public class AmplifyOcclusionBase : UnityEngine.MonoBehaviour
{
    public enum SampleCountLevel { Low, Medium, High, VeryHigh }

    public SampleCountLevel SampleCount;
}

public class AmplifyMotionEffect : UnityEngine.MonoBehaviour { }

public class AmplifyMotionObject : UnityEngine.MonoBehaviour { }

public class AmplifyMotionObjectBase : UnityEngine.MonoBehaviour { }

public class AmplifyColorEffect : UnityEngine.MonoBehaviour
{
    public AmplifyColor.Quality QualityLevel;
    public float Exposure;
}

namespace AmplifyColor
{
    public enum Quality { Mobile, Standard }
}
