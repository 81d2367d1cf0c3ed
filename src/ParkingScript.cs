/*
 * Runs a delivery job in the driving scene as a pick-up, then a drop-off, against a countdown.
 * Start hides the cargo and the drop spot, points the arrow at the pick spot and starts Picking,
 * which polls the four WheelTrigger flags each frame and shows the load button only while all are
 * true. PickBtn shows the cargo, moves the arrow to the drop spot, clears the flags and starts
 * Dropping, which does the same for the unload button. DropBtn records a pass and lets Dropping
 * end in LoadGameOver, and the timer run from Update also starts LoadGameOver when it runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class ParkingScript : MonoBehaviour
{
    Transform PlayerTruck;
    GameObject[] DeliveryObject;
    GameObject PickingSpot;
    GameObject DroppingSpot;
    Transform Length1;
    Transform Length2;
    Transform Width1;
    Transform Width2;

    GameObject Arrow;
    GameObject ArrowDirection;
    public GameObject LoadingPanel;

    private bool FrontLeftWheel;
    private bool FrontRightWheel;
    private bool RearRightWheel;
    private bool RearLeftWheel;

    private bool pick;
    private bool drop;
    
    public GameObject arrow;
    public GameObject canvas;
    public GameObject cam;

    GameObject DeliveryType;
    int AvgTime;

    public GameObject BtnLoad;
    public GameObject BtnUnload;

    private Ads myAds;
    private GameObject myAdsObject;

    [SerializeField]
    public Text TXT_timer;

    private float seconds = 59;
    private float minutes = 19;

    void Awake()
    {
        
            
            // Hidden in Awake so neither button shows before Picking first checks the wheels.
            BtnLoad.SetActive(false);
            BtnUnload.SetActive(false);

        
        
    }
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

        arrow = GameObject.FindGameObjectWithTag("Arrow");
        canvas = GameObject.FindGameObjectWithTag("Canvas");
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        
        
        // Finds the cargo object whose name equals the stored type text, such as "Boxes".
        // GameObject.Find only returns active objects, so it must be active when the scene starts;
        // it is hidden below until loading.
        DeliveryType = GameObject.Find(PlayerPrefs.GetString(Constants.Type));
        PickingSpot = GameObject.FindGameObjectWithTag("PickingSpot");
        DroppingSpot = GameObject.FindGameObjectWithTag("DroppingSpot");
        // Deactivated only after the tag lookup, since tag lookups skip inactive objects; PickBtn
        // reactivates it through this reference.
        DroppingSpot.SetActive(false);

        Debug.Log("DeliveryType: " + DeliveryType.name);
        Debug.Log("Job: " + PlayerPrefs.GetString(Constants.Job));

        DeliveryType.SetActive(false);

        PlayerTruck = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

        Arrow = GameObject.FindGameObjectWithTag("Arrow");


        ArrowDirection = PickingSpot;
        Arrow.transform.LookAt(ArrowDirection.transform);
        FrontLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel;
        FrontRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel;
        RearRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel;
        RearLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel;

        
        StartCoroutine("Picking");
    }


    // Update is called once per frame
    void Update()
    {
        timer();

        // Re-aimed every frame so the arrow keeps facing the current target while positions
        // change.
        Arrow.transform.LookAt(ArrowDirection.transform);
    }

    

    IEnumerator Picking()
    {
        while (true)
        {
            FrontLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel;
            FrontRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel;
            RearRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel;
            RearLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel;

            // The load button shows only while all four wheel flags are true and hides again as
            // soon as one is false.
            if (FrontLeftWheel == true && FrontRightWheel == true && RearLeftWheel == true && RearRightWheel == true)
            {
                BtnLoad.SetActive(true);
                
            }
            else
            {
                BtnLoad.SetActive(false);
            }

            if (pick == true)
            {
                break;
            }

            yield return null;
        }
    }

    public void PickBtn()
    {
        print("here");
        DeliveryType.SetActive(true);
        DroppingSpot.SetActive(true);
        PickingSpot.SetActive(false);
        ArrowDirection = DroppingSpot;
        // Cleared so flags left true at the pick spot do not show the unload button straight away
        // in Dropping.
        GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel = false;
        GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel = false;
        GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel = false;
        GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel = false;
        StartCoroutine("Dropping");
        // Set after Dropping is started; Picking notices it on its next frame and exits.
        pick = true;
    }

    IEnumerator Dropping()
    {
        while (true)
        {
            FrontLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontLeftWheel;
            FrontRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().FrontRightWheel;
            RearRightWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearRightWheel;
            RearLeftWheel = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelTrigger>().RearLeftWheel;

            if (FrontLeftWheel == true && FrontRightWheel == true && RearLeftWheel == true && RearRightWheel == true)
            {
                BtnUnload.SetActive(true);
            }
            else
            {
                BtnUnload.SetActive(false);
            }

            if (drop == true)
            {
                break;
            }
            yield return null;
        }
        // Runs once drop is set, so the game-over sequence follows the unload.
        StartCoroutine(LoadGameOver());
    }
    public void DropBtn() {
        print("here2");
        Arrow.SetActive(false);

        DeliveryType.SetActive(false);

        PlayerPrefs.SetInt(Constants.LevelState, 1);

        drop = true;

        
    }

    /// <summary>
    /// Same steps as CollisionScript.stop.
    /// </summary>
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

    private void timer()
    {



        // Rounded copies used only for display; for example, minutes 5 and seconds 7.6 show
        // "05:08".
        int Mins = Mathf.RoundToInt(minutes);
        int Secs = Mathf.RoundToInt(seconds);

        // Whole minutes begun so far: 1 while minutes is 19 and 8 when minutes is 12.
        // GameOverPanelScript reads this for the average time.
        PlayerPrefs.SetFloat(Constants.CTime, 20 - minutes);

        // When seconds drops below 0, that frame skips the display, resets seconds to 59 and takes
        // one minute off. Each displayed minute lasts about a minute, and the whole countdown
        // about 20 minutes.
        if (seconds >= 0)
        {
            seconds -= Time.deltaTime;
            string tempText = string.Empty;

            if (Mins < 10)
            {
                tempText += "0";
            }
            tempText += Mins;
            tempText += ":";

            if (Secs < 10)
            {
                tempText += "0";
            }
            tempText += Secs;
            TXT_timer.text = tempText;
        }
        else
        {
            seconds = 59;
            minutes -= 1;
            // Reached after the minute that showed 00 runs out, when minutes becomes -1.
            if (minutes < 0)
            {
                StartCoroutine(LoadGameOver());
            }
        }
    }


    /// <summary>
    /// Same sequence as CollisionScript's LoadGameOver but with a 1.5 second first wait. The scene
    /// loads whatever LevelState holds, so a timeout is reported by the value left there.
    /// </summary>
    IEnumerator LoadGameOver()
    {
        stop();

        yield return new WaitForSecondsRealtime(1.5f);

        LoadingPanel.SetActive(true);

        yield return new WaitForSecondsRealtime(0.5f);

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            myAds.showVideoInter();
        }

        SceneManager.LoadScene("GameOver");

        yield return null;
    }
}
