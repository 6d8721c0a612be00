/*
 * Plays a win celebration made of seven waves, one second apart, each spawning a red, a blue and a
 * purple sprite on a UI canvas. VectoryAnima is the entry point and picks balloons, bubbles or
 * rockets at random for the whole celebration. Each wave is a coroutine that places its three
 * clones low on the canvas and hands them to iTween to travel toward a high target. The static
 * instance is set in Start, so callers need this object's Start to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using JigsawPro;
public class SuccessEfect : MonoBehaviour {

    public GameObject ballonPrefb;
    public GameObject blueBallonPrefb;
    public GameObject purpleBallonPrefb;

    public GameObject redBubblePrefb;
    public GameObject blueBubblePrefb;
    public GameObject purpleBubblePrefb;

    public GameObject redRocketPrefb;
    public GameObject blueRocketPrefb;
    public GameObject purpleRocketPrefb;

    public GameObject Canvas;

    public GameObject bubbleEffect, blueBubbleEffect, purpleBubbleEffect, rocketEffect, blueRocketEffect, purpleRocketEffect;

    /// <summary>
    /// Set by the first SuccessEfect whose Start runs. Later copies leave it pointing at that first
    /// one.
    /// </summary>
    public static SuccessEfect instance;
	// Use this for initialization
	void Start () {

        if (instance == null)
        {
            instance = this;
        }


	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void VectoryAnima()
    {
        // Random.Range with int bounds excludes the upper one, so num is 0, 1 or 2 with equal
        // chance. One choice covers all seven waves, 21 sprites in all.
        int num = Random.Range(0, 3);
        for (int i = 0; i < 7; i++)
        {
            if (num == 0)
            {
                StartCoroutine(BallonMove(i));
            }
            else if (num == 1)
            {
                StartCoroutine(BubblenMove(i));
            }
            else
            {
                StartCoroutine(RocketMove(i));
            }
        }
    }

    IEnumerator BallonMove(int num)
    {
        // Wave num begins num seconds after the call, so waves 0 to 6 spread over six seconds.
        yield return new WaitForSeconds(num * 1f);
        GameObject ballonClone = Instantiate(ballonPrefb);
        ballonClone.name = "ballon" + num;
        // With worldPositionStays false the clone is laid out in Canvas space, where the next
        // lines place it.
        ballonClone.transform.SetParent(Canvas.transform, false);
        // Start x is a whole number from -800 to 799 and y is -600 in canvas units. For every
        // sprite kind, z comes from the red balloon prefab's world position.
        ballonClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        ballonClone.transform.localScale = new Vector3(1, 1, 1);
        // The target is in world space, x shifted 100 from the clone's world x. Target y is
        // Screen.height / 2 * 3 with integer division, so 1080 and 1081 both give 1620. This red
        // balloon takes 45 seconds and every other sprite takes 30.
        iTween.MoveTo(ballonClone, new Vector3(ballonClone.transform.position.x + 100, Screen.height / 2 * 3, ballonClone.transform.position.z), 45);
        // The same variable is reused for the blue and purple clones, and each earlier clone keeps
        // moving under iTween.
        ballonClone = Instantiate(blueBallonPrefb);
        ballonClone.name = "ballon" + num;
        ballonClone.transform.SetParent(Canvas.transform, false);
        ballonClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        ballonClone.transform.localScale = new Vector3(1, 1, 1);
        // Blue and purple balloons drift 100 units left rather than right.
        iTween.MoveTo(ballonClone, new Vector3(ballonClone.transform.position.x - 100, Screen.height / 2 * 3, ballonClone.transform.position.z), 30);
        ballonClone = Instantiate(purpleBallonPrefb);
        ballonClone.name = "ballon" + num;
        ballonClone.transform.SetParent(Canvas.transform, false);
        ballonClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        ballonClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(ballonClone, new Vector3(ballonClone.transform.position.x - 100, Screen.height / 2 * 3, ballonClone.transform.position.z), 30);
    }

    IEnumerator BubblenMove(int num)
    {
        yield return new WaitForSeconds(num * 1f);
        GameObject bubbleClone = Instantiate(redBubblePrefb);
        bubbleClone.name = "redbubble";
        bubbleClone.transform.SetParent(Canvas.transform, false);
        // Bubbles and rockets use the same start range and z source as balloons, and all of them
        // drift left over 30 seconds.
        bubbleClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        bubbleClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(bubbleClone, new Vector3(bubbleClone.transform.position.x - 100, Screen.height / 2 * 3, bubbleClone.transform.position.z), 30);
        bubbleClone = Instantiate(blueBubblePrefb);
        bubbleClone.name = "bluebubble";
        bubbleClone.transform.SetParent(Canvas.transform, false);
        bubbleClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        bubbleClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(bubbleClone, new Vector3(bubbleClone.transform.position.x - 100, Screen.height / 2 * 3, bubbleClone.transform.position.z), 30);
        bubbleClone = Instantiate(purpleBubblePrefb);
        bubbleClone.name = "purplebubble";
        bubbleClone.transform.SetParent(Canvas.transform, false);
        bubbleClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        bubbleClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(bubbleClone, new Vector3(bubbleClone.transform.position.x - 100, Screen.height / 2 * 3, bubbleClone.transform.position.z), 30);

    }
    IEnumerator RocketMove(int num)
    {
        yield return new WaitForSeconds(num * 1f);

        GameObject rocketClone = Instantiate(redRocketPrefb);
        rocketClone.name = "redrocket";
        rocketClone.transform.SetParent(Canvas.transform, false);
        rocketClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        rocketClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(rocketClone, new Vector3(rocketClone.transform.position.x - 100, Screen.height / 2 * 3, rocketClone.transform.position.z), 30);
        rocketClone = Instantiate(blueRocketPrefb);
        rocketClone.name = "bluerocket";
        rocketClone.transform.SetParent(Canvas.transform, false);
        rocketClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        rocketClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(rocketClone, new Vector3(rocketClone.transform.position.x - 100, Screen.height / 2 * 3, rocketClone.transform.position.z), 30);
        rocketClone = Instantiate(purpleRocketPrefb);
        rocketClone.name = "purplerocket";
        rocketClone.transform.SetParent(Canvas.transform, false);
        rocketClone.transform.localPosition = new Vector3(Random.Range(-800, 800), -600, ballonPrefb.transform.position.z);
        rocketClone.transform.localScale = new Vector3(1, 1, 1);
        iTween.MoveTo(rocketClone, new Vector3(rocketClone.transform.position.x - 100, Screen.height / 2 * 3, rocketClone.transform.position.z), 30);

    }
}
