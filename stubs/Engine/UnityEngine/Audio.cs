// Stand-in for the engine's AudioSource and AudioClip (UnityEngine): a source keeps the clip it is
// given and whether it is playing; no sound is heard, as there is no audio device.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
