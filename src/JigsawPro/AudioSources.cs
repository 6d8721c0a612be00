using UnityEngine;

namespace JigsawPro
{
    /// <summary>
    /// The background music, the AudioSource beside it.
    /// </summary>
    public class AudioSources : MonoBehaviour
    {
        public static AudioSources instance;

        void Start()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public AudioSource MusicAudioSource()
        {
            return GetComponent<AudioSource>();
        }
    }
}
