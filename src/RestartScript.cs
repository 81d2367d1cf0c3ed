/*
 * Restarts a job from a paused state. RestartJob sets Time.timeScale back to 1, then a coroutine
 * shows LoadingPanel, waits half a real-time second, shows a video interstitial when the network
 * is reachable, and loads RestartScene. Start caches the Ads component from the object tagged
 * AdManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RestartScript : MonoBehaviour
{

    public GameObject LoadingPanel;

    private GameObject myAdsObject;
    private Ads myAds;


    // Use this for initialization
    void Start()
    {
        myAdsObject = GameObject.FindGameObjectWithTag("AdManager");
        myAds = myAdsObject.GetComponent<Ads>();

        if (myAdsObject != null)
        {
            print("Found");
        }
        else
        {
            print("NOT found");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RestartJob()
    {

        // Time.timeScale is global and persists through the scene load, so without this reset the
        // next scene would start frozen.
        Time.timeScale = 1;

        StartCoroutine(LoadRestartScene());
        
    }

    IEnumerator LoadRestartScene()
    {
        LoadingPanel.SetActive(true);

        yield return new WaitForSecondsRealtime(0.5f);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            myAds.showVideoInter();
        }

        SceneManager.LoadScene("RestartScene");
        yield return null;
    }
}
