/*
 * Runs the theme picker. It lowers the back button on wide screens, and its two button handlers
 * play a click, wait half a second in a coroutine, then load LevelSelect or Menu.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;
using JigsawPro;
public class ThemeSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if ((float)Screen.width / Screen.height >= 1.89f)
        {

            GameObject.Find("back").GetComponent<RectTransform>().localPosition = new Vector3(GameObject.Find("back").GetComponent<RectTransform>().localPosition.x, GameObject.Find("back").GetComponent<RectTransform>().localPosition.y - 40, 0);
        }
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    public void GoLevelSelect(int themeIndex)
    {
        AudioClips.instance.ButtonSFX();
        // The theme is stored before the half-second wait, so it is already set when LevelSelect
        // loads.
        JigsawPro.Config.sharedConfig.CurrentTheme = themeIndex;
     
        StartCoroutine("GoNextScene");
      
       

    }



    IEnumerator GoNextScene()
    {
        yield  return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("LevelSelect");
    }

    public void GoBack()
    {
        AudioClips.instance.ButtonSFX();
        StartCoroutine(goback());

      
    }

    IEnumerator goback()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Menu");
        // The analytics page end follows the current game mode, and modes other than ColorBlock
        // and Classic send none.
        if (Config.sharedConfig.GameMode == GameMode.ColorBlock)
        {
            Umeng.Analytics.PageEnd("GameColorBlock");
        }
        else if (Config.sharedConfig.GameMode == GameMode.Classic)
        {
            Umeng.Analytics.PageEnd("GameClassic");
        }
    }
}
