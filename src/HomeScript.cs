/*
 * Returns from the current scene to the menu. GoHome restores normal time scale, then a coroutine
 * shows the loading panel, waits half a real-time second, shows an interstitial when the network
 * is reachable, and loads the Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class HomeScript : MonoBehaviour
{
    public GameObject LoadingPanel;
    private Ads myAds;
    private GameObject myAdsObject;

    // Start is called before the first frame update
    void Start()
    {
        // The Ads component is taken from the object tagged AdManager.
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

    public void GoHome()
    {
        // Set before the coroutine starts; the wait below is real-time, so it would pass even with
        // time stopped.
        Time.timeScale = 1;

        StartCoroutine(LoadMenuScene());
              
    }

    IEnumerator LoadMenuScene()
    {
        LoadingPanel.SetActive(true);

        yield return new WaitForSecondsRealtime(0.5f);

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            myAds.showVideoInter();
        }

        SceneManager.LoadScene("Menu");

        yield return null;
    }
}
