// Stand-in for the engine's AudioSource and AudioClip (UnityEngine): a source keeps the clip it is
// given; no sound is played, as there is no audio device.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
    }
}
