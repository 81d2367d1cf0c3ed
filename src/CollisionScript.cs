/*
 * Ends a run as a failure on the first crash into an object tagged DObjects. It records LevelState
 * 0, freezes the player, enables RotateCam and disables RCC_Camera on the camera. After real-time
 * delays it shows the loading panel, shows an interstitial when the network is reachable, and
 * loads the GameOver scene. The ad manager, arrow, canvas and camera are looked up by tag in
 * Start, so they must exist when the scene starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.Advertisements;

public class CollisionScript : MonoBehaviour
{
    public GameObject LoadingPanel;

    

    public GameObject arrow;
    public GameObject canvas ;
    public GameObject cam;

    private Ads myAds;
    private GameObject myAdsObject;
    private bool crashed;


    // Start is called before the first frame update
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

        // These tag lookups replace any values set on the public fields in the Inspector.
        arrow = GameObject.FindGameObjectWithTag("Arrow");
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        cam = GameObject.FindGameObjectWithTag("MainCamera");

        
}

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The first collision with an object tagged DObjects fails the job; later ones change nothing.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("DObjects") && !crashed)
        {
            // Set before the coroutine starts, so further hits while the game-over sequence waits
            // cannot start it again.
            crashed = true;
            // GameOverPanelScript reads 0 as a failed job.
            PlayerPrefs.SetInt(Constants.LevelState, 0);
            


            StartCoroutine(LoadGameOver());
        }
    }

    IEnumerator LoadGameOver()
    {

        stop();

        // Realtime waits pass regardless of Time.timeScale.
        yield return new WaitForSecondsRealtime(5f);

        LoadingPanel.SetActive(true);

        yield return new WaitForSecondsRealtime(0.5f);

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            myAds.showVideoInter();
        }
        SceneManager.LoadScene("GameOver");

        yield return null;
    }

    public void stop()
    {
        arrow.SetActive(false);

        canvas.SetActive(false);

        GameObject player = GameObject.FindWithTag("Player");
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;


        RotateCam rt = cam.GetComponent<RotateCam>();

        rt.enabled = true;

        RCC_Camera rc = cam.GetComponentInParent<RCC_Camera>();
        rc.enabled = false;
    }
}
