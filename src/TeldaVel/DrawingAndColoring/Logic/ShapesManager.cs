namespace TeldaVel.DrawingAndColoring.Logic
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The colouring albums, each a list of shapes with the prefab of its picture.
    /// </summary>
    public class ShapesManager : MonoBehaviour
    {
        public List<Album> albums = new List<Album>();

        public class Album
        {
            public List<Shape> shapes = new List<Shape>();
        }

        public class Shape
        {
            public GameObject gamePrefab;
        }
    }
}
