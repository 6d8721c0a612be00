/*
 * Levels for each mode: a level is its picture, an album is a list of levels, and LevelManager
 * holds one album list per mode, filled by whoever builds the scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JigsawPro
{
    public class CBLevel
    {
        public Sprite Pic;
    }

    public class ClassicLevel
    {
        public Sprite Pic;
    }

    public class CBAlbum
    {
        public List<CBLevel> Levels = new List<CBLevel>();
    }

    public class ClassicAlbum
    {
        public List<ClassicLevel> Levels = new List<ClassicLevel>();
    }

    /// <summary>
    /// The levels of each mode, one album a theme, as the scene fills them.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        /// <summary>
        /// A destroyed manager compares equal to null, so after a new scene is built the next
        /// manager's Start takes its place.
        /// </summary>
        public static LevelManager Instance;

        public List<CBAlbum> ColorBlockAlbums = new List<CBAlbum>();
        public List<ClassicAlbum> ClassicAlbums = new List<ClassicAlbum>();

        void Start()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }
    }
}
