/*
 * Shows stat bars for the truck currently tagged Player. Each of five stats has four bar objects
 * numbered 3 to 6. SetStats finds the truck by tag, matches its object name against four fixed
 * names, and switches bars on in order from 3 upward, so each stat shows between one and four
 * bars. Start calls SetStats once, and TruckSelectionButtons calls it again after activating
 * another truck.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsScript : MonoBehaviour
{

    /// <summary>
    /// Bar objects for one stat. The 3 bar is switched on for every listed truck, so bars 4, 5 and
    /// 6 carry the differences between trucks.
    /// </summary>
    public GameObject Speed6;
    public GameObject Speed5;
    public GameObject Speed4;
    public GameObject Speed3;

    public GameObject Acc6;
    public GameObject Acc5;
    public GameObject Acc4;
    public GameObject Acc3;

    public GameObject Grip6;
    public GameObject Grip5;
    public GameObject Grip4;
    public GameObject Grip3;

    public GameObject Brake6;
    public GameObject Brake5;
    public GameObject Brake4;
    public GameObject Brake3;

    public GameObject Off6;
    public GameObject Off5;
    public GameObject Off4;
    public GameObject Off3;


    /// <summary>
    /// Looked up again on every SetStats call rather than once, so it follows whichever object is
    /// active and tagged Player at that moment.
    /// </summary>
    GameObject Truck;

    // Use this for initialization
    void Start()
    {
        SetStats();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetStats()
    {
        Truck = GameObject.FindGameObjectWithTag("Player");
        // Names must match exactly; a truck with any other name leaves every bar as it was.
        // Example: Truck 1 final shows three speed bars (3 to 5), two acceleration bars, two grip
        // bars, and one bar each for brake and Off.
        if (Truck.name == "Truck 1 final")
        {
            Speed3.SetActive(true); Speed4.SetActive(true); Speed5.SetActive(true); Speed6.SetActive(false);
            Acc3.SetActive(true); Acc4.SetActive(true); Acc5.SetActive(false); Acc6.SetActive(false);
            Grip3.SetActive(true); Grip4.SetActive(true); Grip5.SetActive(false); Grip6.SetActive(false);
            Brake3.SetActive(true); Brake4.SetActive(false); Brake5.SetActive(false); Brake6.SetActive(false);
            Off3.SetActive(true); Off4.SetActive(false); Off5.SetActive(false); Off6.SetActive(false);
        }
        else if (Truck.name == "Truck2")
        {
            Speed3.SetActive(true); Speed4.SetActive(true); Speed5.SetActive(false); Speed6.SetActive(false);
            Acc3.SetActive(true); Acc4.SetActive(true); Acc5.SetActive(false); Acc6.SetActive(false);
            Grip3.SetActive(true); Grip4.SetActive(true); Grip5.SetActive(true); Grip6.SetActive(false);
            Brake3.SetActive(true); Brake4.SetActive(true); Brake5.SetActive(false); Brake6.SetActive(false);
            Off3.SetActive(true); Off4.SetActive(true); Off5.SetActive(false); Off6.SetActive(false);
        }
        else if (Truck.name == "Truck 4")
        {
            Speed3.SetActive(true); Speed4.SetActive(false); Speed5.SetActive(false); Speed6.SetActive(false);
            Acc3.SetActive(true); Acc4.SetActive(false); Acc5.SetActive(false); Acc6.SetActive(false);
            Grip3.SetActive(true); Grip4.SetActive(true); Grip5.SetActive(true); Grip6.SetActive(true);
            Brake3.SetActive(true); Brake4.SetActive(true); Brake5.SetActive(true); Brake6.SetActive(true);
            Off3.SetActive(true); Off4.SetActive(true); Off5.SetActive(true); Off6.SetActive(true);

        }
        else if (Truck.name == "PickUpTruckObject")
        {
            Speed3.SetActive(true); Speed4.SetActive(true); Speed5.SetActive(true); Speed6.SetActive(true);
            Acc3.SetActive(true); Acc4.SetActive(false); Acc5.SetActive(false); Acc6.SetActive(false);
            Grip3.SetActive(true); Grip4.SetActive(false); Grip5.SetActive(false); Grip6.SetActive(false);
            Brake3.SetActive(true); Brake4.SetActive(true); Brake5.SetActive(true); Brake6.SetActive(false);
            Off3.SetActive(true); Off4.SetActive(true); Off5.SetActive(true); Off6.SetActive(false);

        }
    }

}
