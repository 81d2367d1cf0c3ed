using UnityEngine;

public class SpawnTruck : MonoBehaviour
{
    public GameObject[] Trucks;
    public GameObject[] Levels;
    public ParkingScript parkingScript;
    private GameObject[] DeliveryObject;
    private GameObject SpawnPoint;
    private GameObject DeliveryType;

    void Awake()
    {
        //Sets all the game objects to deactivated.
        foreach (GameObject Level in Levels)
        {
            // Deactivating every level first keeps only the chosen one active, so the later Find
            // calls see only its SpawnPoint and delivery items.
            Level.SetActive(false);
        }

        //Choose a Random Level for the Property Owner.
        int RandomNumber = Random.Range(0, Levels.Length);


        //If the user failed, it will load the same level again.
        if (PlayerPrefs.GetInt(Constants.RestartJob, 0) == 1)
        {
            // Falls back to the random pick if no level was stored. Clearing the flag makes only
            // one restart repeat the level.
            RandomNumber = PlayerPrefs.GetInt(Constants.CurrentLevel, RandomNumber);
            PlayerPrefs.SetInt(Constants.RestartJob, 0);
        }
        else //Set the Current Level for the user.
        {
            // Stored so that a later restart can reload this same level.
            PlayerPrefs.SetInt(Constants.CurrentLevel, RandomNumber);
        }


        //Activate the Random Level.
        Levels[RandomNumber].SetActive(true);

        //Find the spawn point.
        SpawnPoint = GameObject.Find("SpawnPoint");

        //Deactivates all the trucks.
        foreach (GameObject truck in Trucks)
        {
            truck.SetActive(false);
        }

        //Activates the player selected truck.
        Trucks[PlayerPrefs.GetInt(Constants.Truck)].SetActive(true);


        //Deactivate any other delivery items in random level that is not chosen by Property Owner using PlayerPrefs.
        DeliveryType = GameObject.Find(PlayerPrefs.GetString(Constants.Type));
        // Only active objects are returned, so items in the hidden levels are left alone.
        DeliveryObject = GameObject.FindGameObjectsWithTag("Delivery");
        for (int i = 0; i < DeliveryObject.Length; i++)
        {
            // An active object named by the stored Type must exist. Every item with that name
            // stays active.
            if (DeliveryObject[i].name != DeliveryType.name)
            {
                DeliveryObject[i].SetActive(false);
            }
        }

        //Set the position and the rotation of the truck to the spawn point.
        Trucks[PlayerPrefs.GetInt(Constants.Truck)].GetComponent<Transform>().position = SpawnPoint.GetComponent<Transform>().position;
        Trucks[PlayerPrefs.GetInt(Constants.Truck)].GetComponent<Transform>().rotation = SpawnPoint.GetComponent<Transform>().rotation;

        parkingScript.enabled = true;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Puts the selected truck back at the chosen level's spawn point, which Awake must already
    /// have found.
    /// </summary>
    public void RespawnBtn()
    {
        Trucks[PlayerPrefs.GetInt(Constants.Truck)].GetComponent<Transform>().position = SpawnPoint.GetComponent<Transform>().position;
        Trucks[PlayerPrefs.GetInt(Constants.Truck)].GetComponent<Transform>().rotation = SpawnPoint.GetComponent<Transform>().rotation;
    }
}
