/*
 * Sets up the win screen. It fits the layout to wide screens, shows the finished level's picture
 * or a cake background depending on game mode, and half a second later starts the SuccessEfect
 * celebration. After ten seconds it steers the nextLevel button toward the world origin.
 * GoNextLevel moves to the next level of the theme and loads the matching game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using JigsawPro;
public class Vectory : MonoBehaviour {
    public Image image;
	// Use this for initialization


	void Start () {
       
        if ((float)Screen.width / Screen.height >= 1.89f)
        {
            GameObject.Find("NextLevel").GetComponent<RectTransform>().localPosition = new Vector3(GameObject.Find("NextLevel").GetComponent<RectTransform>().localPosition.x - 15, GameObject.Find("NextLevel").GetComponent<RectTransform>().localPosition.y + 45, 0);
            GameObject.Find("bg").GetComponent<RectTransform>().localScale = new Vector3(0.9f,0.9f,0.9f);
        }

        if (Config.sharedConfig.GameMode == GameMode.ColorBlock)
        {
            // CurrentTheme and CurrentLevel are 1-based, so theme 2, level 3 reads album index 1
            // and level index 2.
            CBLevel level = LevelManager.Instance.ColorBlockAlbums[Config.sharedConfig.CurrentTheme - 1].Levels[Config.sharedConfig.CurrentLevel - 1];
            image.sprite = level.Pic;
        } else if (Config.sharedConfig.GameMode == GameMode.Classic)
        {
            ClassicLevel level = LevelManager.Instance.ClassicAlbums[Config.sharedConfig.CurrentTheme - 1].Levels[Config.sharedConfig.CurrentLevel - 1];
            image.sprite = level.Pic;
        }
        else if (Config.sharedConfig.GameMode == GameMode.CakeMode)
        {
                // Cake mode shows no level picture. Level 1 gets cakeBg1, every other level gets
                // cakeBg2, and the bg and shine objects are hidden.
                if (JigsawPro.Config.sharedConfig.CurrentLevel == 1)
                {
                    GameObject.Find("background").GetComponent<Image>().sprite = cakeBg1;

                }
                else
                {
                    GameObject.Find("background").GetComponent<Image>().sprite = cakeBg2;
                }
                GameObject.Find("background").GetComponent<Image>().enabled = true;
                GameObject.Find("bg").SetActive(false);
                GameObject.Find("shine").SetActive(false);
        }

        StartCoroutine(Anima());
	
	}

    IEnumerator Anima()
    {
        yield return new WaitForSeconds(0.5f);
        // Relies on SuccessEfect having already set its static instance in its own Start.
        SuccessEfect.instance.VectoryAnima();
    }


    float timeSpace = 0;
    void Update () {


        timeSpace += Time.deltaTime;

        // Once past ten seconds, MoveTo is issued again every frame.
        if (timeSpace > 10)
        {

            iTween.MoveTo(nextLevel, new Vector3(0, 0, nextLevel.transform.position.z), 2);
        
        }


      

	}

    public GameObject nextLevel;
    public Sprite cakeBg1, cakeBg2;


    public void GoNextLevel()
    {
        AudioClips.instance.ButtonSFX();

        // The level wraps: with NLevelsInTheme at 12, level 12 goes to 1 and level 5 goes to 6.
        if (Config.sharedConfig.CurrentLevel == Config.sharedConfig.NLevelsInTheme)
        {
            Config.sharedConfig.CurrentLevel = 1;
        }
        else
        {
            Config.sharedConfig.CurrentLevel = Config.sharedConfig.CurrentLevel + 1;
        }
        // The level id joins "picture", selectMode, the theme and the already-advanced level with
        // no separator. For example, with selectMode 1, theme 2 and level 3 it gives picture123.
        Umeng.GA.StartLevel("picture" + menu.selectMode + Config.sharedConfig.CurrentTheme + Config.sharedConfig.CurrentLevel);
      if (JigsawPro.Config.sharedConfig.GameMode == GameMode.CakeMode)
        {
            SceneManager.LoadScene("CakePage");
        }
        else

        SceneManager.LoadScene("GamePage"); 



       
    }





   



}
