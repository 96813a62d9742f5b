// Stand-in for Unity's AudioSource and AudioClip, not the real engine: nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
