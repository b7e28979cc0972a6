// Stand-in for Unity's Post Processing Stack v2 (UnityEngine.Rendering.PostProcessing): the layer's
// anti-aliasing mode, the volume's profile and the effect settings that a scene puts in a profile.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessLayer : MonoBehaviour
    {
        public enum Antialiasing { None, FastApproximateAntialiasing }

        public Antialiasing antialiasingMode;
    }

    public class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile;
    }

    public class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        /// <summary>
        /// Here any setting that is a T or derives from T matches, while the package's
        /// TryGetSettings matches the exact type only.
        /// </summary>
        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }

    public class ParameterOverride<T>
    {
        public T value;
    }

    public class BoolParameter : ParameterOverride<bool> { }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public BoolParameter enabled = new BoolParameter();
    }

    public enum AmbientOcclusionQuality { Lowest, Low, Medium, High, Ultra }

    public class AmbientOcclusion : PostProcessEffectSettings
    {
        public ParameterOverride<AmbientOcclusionQuality> quality = new ParameterOverride<AmbientOcclusionQuality>();
    }

    public class ScreenSpaceReflections : PostProcessEffectSettings { }

    public class MotionBlur : PostProcessEffectSettings { }

    public class Bloom : PostProcessEffectSettings { }
}
