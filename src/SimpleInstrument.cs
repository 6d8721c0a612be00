/*
 * Drives a tap-to-play instrument screen whose keys are set in the inspector. Start adjusts the
 * layout for near-16:10 screens, Update turns a touch or mouse click into a 2D raycast and plays
 * the hit key's Clicked animation and AudioSource, and GoBack returns to the menu. Two pieces of
 * state link the frames: currentKey, the key last played, is reset to Idle when another key takes
 * over, and lastTouchCount tells a new press from a finger still down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using JigsawPro;

public class SimpleInstrument : MonoBehaviour
{
    //-------------------------------------------------------
    private int lastTouchCount = 0;
    private bool lastBackKey = false;

    public GameObject[] keys;
    private GameObject currentKey;

    public GameObject AudioSourceGameObject;

   
    //-------------------------------------------------------
    // Use this for initialization
    void Start()
    {


        // The ratio of width to height must be within 0.1 of 1.6. For example, 1280x800 gives
        // exactly 1.6 and qualifies, while 1920x1080 gives 1.78 and does not. The tweak also runs
        // only when there are eight keys.
        if (Mathf.Abs((float)Screen.width / Screen.height - 1.6f) < 0.1 && keys.Length == 8)
        {
            Debug.Log("drum");
            GameObject.Find("Image").transform.localScale = new Vector3(0.98f, 0.97f, 0.97f);
            GameObject.Find("Image").transform.localPosition = new Vector3(GameObject.Find("Image").transform.localPosition.x - 50, GameObject.Find("Image").transform.localPosition.y, 0);

            for (int i = 0; i < 8; i++)
            {
                keys[i].transform.localScale = new Vector3(0.97f,0.97f,0.97f);
                if (i == 0)
                {
                    // Key 0 moves 55 units left and every other key moves 60, so the spacing
                    // between key 0 and key 1 changes by 5 units.
                    keys[i].transform.localPosition = new Vector3(keys[i].transform.localPosition.x - 55, keys[i].transform.localPosition.y,0);
                }
                else
                {
                    keys[i].transform.localPosition = new Vector3(keys[i].transform.localPosition.x - 60, keys[i].transform.localPosition.y, 0);
                }
            }

        

        }
    }

    // Update is called once per frame
    void Update()
    {
        //-------------------------------------------------------
        if (Input.GetKey(KeyCode.Escape) && !lastBackKey)
        {
            // Escape is edge-detected. On the frame it goes down, GoBack runs and touch handling
            // is skipped. Setting lastBackKey keeps a held key from firing again.
            GoBack();
            lastBackKey = true;
            return;
        }
        lastBackKey = Input.GetKey(KeyCode.Escape);

        //-------------------------------------------------------
        int tempTouchCount = 0;
        Vector2 touchPosition = Vector2.zero;
        // Only the first touch's position is used. A mouse counts only on the frame its button
        // goes down, so each click arrives as a fresh press, while a finger held down keeps
        // tempTouchCount above zero.
        if (Input.touchCount > 0)
        {
            touchPosition = Input.GetTouch(0).position;
            tempTouchCount = Input.touchCount;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            touchPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            tempTouchCount = 1;
        }


        //-------------------------------------------------------
        //-------------------------------------------------------
        if (touchPosition != Vector2.zero && lastTouchCount == 0)
        {
            Vector3 realPos = Camera.allCameras[0].ScreenToWorldPoint(touchPosition);
            // A raycast with zero direction tests only the collider lying under the point.
            RaycastHit2D hit = Physics2D.Raycast(realPos, Vector2.zero);
            if (hit)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    if (hit.transform.gameObject == keys[i])
                    {
                        if (currentKey != null)
                        {
                            currentKey.GetComponent<Animator>().Play("Idle");
                        }

                        Debug.Log("按键" + i + "...");
                        currentKey = keys[i];
                        currentKey.GetComponent<Animator>().Play("Clicked");
                        currentKey.GetComponent<AudioSource>().Play();
                    }
                }
            }
        }
  
        //-------------------------------------------------------
        else if (touchPosition != Vector2.zero && lastTouchCount != 0)
        {
            Vector3 realPos = Camera.allCameras[0].ScreenToWorldPoint(touchPosition);
            RaycastHit2D hit = Physics2D.Raycast(realPos, Vector2.zero);
            lastTouchCount = Input.touchCount;
            if (hit)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    if (hit.transform.gameObject == keys[i])
                    {
                        if (currentKey != null && keys[i] == currentKey)
                        {
                        }
                        else if (currentKey != null && keys[i] != currentKey)
                        {
                            currentKey.GetComponent<Animator>().Play("Idle");
                            currentKey = keys[i];
                            currentKey.GetComponent<Animator>().Play("Clicked");
                            currentKey.GetComponent<AudioSource>().Play();
                        }
                        else if (currentKey == null)
                        {
                            currentKey = keys[i];
                            currentKey.GetComponent<Animator>().Play("Clicked");
                            currentKey.GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }


        // end 
        lastTouchCount = tempTouchCount;
    }
  
    //-------------------------------------------------------
    public void GoBack() {
        AudioClips.instance.ButtonSFX();
        SceneManager.LoadScene("Menu");
        // The analytics page name depends on key count: eight keys gives one name, and any other
        // count gives the other.
        if (keys.Length == 8)
        {
            Umeng.Analytics.PageEnd("GameXylophone");
        }
        else {
            Umeng.Analytics.PageEnd("GameDrum");
        }




        // Menu music resumes only when its source is not muted.
        if (!AudioSources.instance.MusicAudioSource().mute)
        {
            AudioSources.instance.MusicAudioSource().Play();
        }



    }
}
