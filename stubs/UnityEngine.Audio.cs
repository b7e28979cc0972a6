// Stand-in for Unity's audio mixer assets (UnityEngine.Audio): Inspector slots only.
namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }

    public class AudioMixerSnapshot : Object { }
}
