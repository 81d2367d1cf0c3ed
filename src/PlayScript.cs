/*
 * Drives the play button of a menu. PlayOffraod reads the selected truck index and that truck's
 * owned flag from PlayerPrefs. For an unowned truck it shows the truck and buy panels; when no job
 * is stored it opens JPanel; otherwise it runs LoadOffRoad. LoadOffRoad shows a loading panel,
 * waits half a real-time second, shows a video interstitial through the Ads component when the
 * device has network access, and loads OffRoadScene. Start has to run first, because it caches
 * that Ads component from the object tagged AdManager. Two more handlers open store pages by URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayScript : MonoBehaviour
{

    /// <summary>
    /// Panels toggled by PanelButton and PlayOffraod. All five must be assigned in the Inspector,
    /// since each one is dereferenced without a check.
    /// </summary>
    public GameObject JPanel, TPanel,MPanel,BPanel,PPanel;
    public GameObject LoadPanel;
    public GameObject BuyBtn;

    /// <summary>
    /// Cached in Start from the object tagged AdManager. LoadOffRoad calls into myAds, so it
    /// depends on Start having run.
    /// </summary>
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

    /// <summary>
    /// Hides TPanel and MPanel and shows JPanel. PlayOffraod falls back to this when the stored job
    /// equals Constants.NA.
    /// </summary>
    public void PanelButton()
    {
        TPanel.SetActive(false);
        MPanel.SetActive(false);
        JPanel.SetActive(true);
    }

    public void PlayOffraod()
    {
        // A missing Truck key reads as 0, so it takes case 0. An index outside 0 to 3 matches no
        // case and nothing happens. Every case has the same shape and differs only in the
        // ownership key it reads.
        switch (PlayerPrefs.GetInt(Constants.Truck))
        {
            case 0:
                // The ownership flag defaults to 0 when never saved, so a truck counts as unowned
                // until the purchase code stores 1 for it.
                if (PlayerPrefs.GetInt(Constants.BTruck1, 0) == 0) //Player dont have truck 1
                {
                    // Switches to TPanel only when it is hidden, hiding MPanel and JPanel along
                    // with it. BPanel is shown either way.
                    if (TPanel.activeSelf == false)
                    {
                        TPanel.SetActive(true);
                        MPanel.SetActive(false);
                        JPanel.SetActive(false);
                    }
                    BPanel.SetActive(true);
                }
                else
                {
                    PPanel.SetActive(false);
                    Debug.Log("Job: " + PlayerPrefs.GetString(Constants.Job));
                    // A job other than Constants.NA starts loading the scene. With no job, the
                    // player is sent to JPanel instead.
                    if (!PlayerPrefs.GetString(Constants.Job).Equals(Constants.NA))
                    {
                        StartCoroutine(LoadOffRoad());
                    }
                    else
                        PanelButton();

                } //Player have truck 1
                break;


            case 1:
                if (PlayerPrefs.GetInt(Constants.BTruck2, 0) == 0) //Player dont have truck 2
                {
                    if (TPanel.activeSelf == false)
                    {
                        TPanel.SetActive(true);
                        MPanel.SetActive(false);
                        JPanel.SetActive(false);
                    }
                    BPanel.SetActive(true);
                }
                else
                {
                    PPanel.SetActive(false);
                    Debug.Log("Job: " + PlayerPrefs.GetString(Constants.Job));
                    if (!PlayerPrefs.GetString(Constants.Job).Equals(Constants.NA))
                    {
                        StartCoroutine(LoadOffRoad());
                    }
                    else
                        PanelButton();

                } //Player have truck 2
                break;


            // Index 2 reads the BTruckP key rather than a numbered one, matching the key
            // TruckSelectionButtons sets when index 2 is bought.
            case 2:
                if (PlayerPrefs.GetInt(Constants.BTruckP, 0) == 0) //Player dont have truck 3
                {
                    if (TPanel.activeSelf == false)
                    {
                        TPanel.SetActive(true);
                        MPanel.SetActive(false);
                        JPanel.SetActive(false);
                    }
                    BPanel.SetActive(true);
                }
                else
                {
                    PPanel.SetActive(false);
                    Debug.Log("Job: " + PlayerPrefs.GetString(Constants.Job));
                    if (!PlayerPrefs.GetString(Constants.Job).Equals(Constants.NA))
                    {
                        StartCoroutine(LoadOffRoad());
                    }
                    else
                        PanelButton();

                } //Player have truck 3
                break;


            case 3:
                if (PlayerPrefs.GetInt(Constants.BTruck4,0) == 0) //Player dont have truck 4
                {
                    if (TPanel.activeSelf == false)
                    {
                        TPanel.SetActive(true);
                        MPanel.SetActive(false);
                        JPanel.SetActive(false);
                    }
                    BPanel.SetActive(true);
                }
                else
                {
                    PPanel.SetActive(false);
                    Debug.Log("Job: " + PlayerPrefs.GetString(Constants.Job));
                    if (!PlayerPrefs.GetString(Constants.Job).Equals(Constants.NA))
                    {
                        StartCoroutine(LoadOffRoad());
                    }
                    else
                        PanelButton();

                } //Player have truck 4
                break;
        }
    }

    /// <summary>
    /// Opens a store page by URL. Both link handlers take no parameters, so UI buttons can call
    /// them directly.
    /// </summary>
    public void rateUs_button_click()
    {
        Application.OpenURL("market://details?id=com.example.truck.simulator");
    }

    public void moreGame_button_click()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }


    IEnumerator LoadOffRoad()
    {
        LoadPanel.SetActive(true);

        // Real-time wait, so the half second passes even if Time.timeScale is 0. This gives the
        // loading panel time to appear before the ad and the scene load.
        yield return new WaitForSecondsRealtime(0.5f);
        // The interstitial is skipped when there is no network. Either way, the scene load
        // follows.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            myAds.showVideoInter();
        }

        SceneManager.LoadScene("OffRoadScene");
        yield return null;
    }
}
