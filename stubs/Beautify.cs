// Stand-in for the Beautify image effect: a plain component with the settings that
// GraphicsConfigure sets.
namespace BeautifyEffect
{
    public enum BEAUTIFY_QUALITY { BestQuality, BestPerformance }

    public class Beautify : UnityEngine.MonoBehaviour
    {
        public BEAUTIFY_QUALITY quality;
        public bool lensDirt, anamorphicFlares, bloom;
    }
}
