using UnityEngine;

namespace JigsawPro
{
    /// <summary>
    /// The game's sound effects, played from the AudioSource beside it.
    /// </summary>
    public class AudioClips : MonoBehaviour
    {
        public static AudioClips instance;

        void Start()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void ButtonSFX()
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
