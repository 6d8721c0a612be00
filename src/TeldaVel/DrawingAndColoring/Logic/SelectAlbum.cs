/*
 * Prepares the album selection screen. On very wide screens it lowers the back button. If any
 * album's first shape has lost its game prefab, it replaces the scene's ShapesManager with a new
 * copy of ShapesManagerBack.
 */
namespace TeldaVel.DrawingAndColoring.Logic
{
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class SelectAlbum : MonoBehaviour
    {
        public GameObject ShapesManagerBack;

        public GameObject ShapesManager;

        public static int SelectTheme = 0;
        // Use this for initialization
        void Start()
        {


            // An aspect of 1.89 or more, such as 2160x1080 at 2.0, moves the back button 20 units
            // down.
            if ((float)Screen.width / Screen.height >= 1.89f)
            {

                GameObject.Find("back").GetComponent<RectTransform>().localPosition = new Vector3(GameObject.Find("back").GetComponent<RectTransform>().localPosition.x, GameObject.Find("back").GetComponent<RectTransform>().localPosition.y - 20, 0);
            }





            ShapesManager = GameObject.Find("ShapesManager");
            bool isPrefabMissing = false;
            for (int i = 0; i < ShapesManager.GetComponent<ShapesManager>().albums.Count; i++)
            {
                // Only shape 0 of each album is checked, and one missing prefab is enough to
                // trigger the rebuild.
                if (ShapesManager.GetComponent<ShapesManager>().albums[i].shapes[0].gamePrefab == null)
                {
                    isPrefabMissing = true;
                    break;
                }
            }
            if (isPrefabMissing)
            {
                Destroy(ShapesManager);
                Instantiate(ShapesManagerBack);
            }

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
