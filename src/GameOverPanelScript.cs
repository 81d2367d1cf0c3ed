/*
 * Records the outcome of the finished job when the game-over scene starts. Every start adds one to
 * the total job count. LevelState 1 shows the pass panel and folds the job's stored earning,
 * distance and time into the running totals, the coin balance, the average time and a per-type
 * count. LevelState 0 shows the fail panel and adds one failed job, and any other value changes
 * neither panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanelScript : MonoBehaviour
{
    public GameObject PassPanel;
    public GameObject FailPanel;

    public Text JDistanceTxt;
    public Text JCoinTxt;

    private int TotalJobs;
    private int PassedJobs;
    private int FailedJobs;
    private int Earnings;
    private int Coins;
    private float AvgTime;

    private int TypeTotal;

    private float Distance;

    private string DeliveryType;

    // Start is called before the first frame update
    void Start()
    {
        TotalJobs = PlayerPrefs.GetInt(Constants.JobsTotal, 0);
        // Incremented before the pass/fail check, so the total counts both outcomes and any other
        // LevelState too.
        TotalJobs++;
        PlayerPrefs.SetInt(Constants.JobsTotal, TotalJobs);
        print("Total Jobs: " + TotalJobs);

        TotalJobs = PlayerPrefs.GetInt(Constants.JobsTotal, 0);

        if (PlayerPrefs.GetInt(Constants.LevelState, 0) == 1)
        {
            // The distance shown is the selected job's distance, not the accumulated total.
            JDistanceTxt.text = PlayerPrefs.GetFloat(Constants.JobDistance, 0).ToString() + "KM";

            JCoinTxt.text = PlayerPrefs.GetInt(Constants.JobEarning, 0).ToString();

            FailPanel.SetActive(false);
            PassPanel.SetActive(true);
            // Resetting to 0 means a later run that ends by the timer, which writes no LevelState,
            // is reported as failed.
            PlayerPrefs.SetInt(Constants.LevelState, 0);
            print("Passed");

            PassedJobs = PlayerPrefs.GetInt(Constants.JobsPassed, 0);
            PassedJobs++;
            PlayerPrefs.SetInt(Constants.JobsPassed,PassedJobs);
            print("Passed Jobs: " + PassedJobs);

            // The same job earning is added to both the lifetime Earnings total and the spendable
            // Coins balance below.
            Earnings = PlayerPrefs.GetInt(Constants.Earnings, 0) + PlayerPrefs.GetInt(Constants.JobEarning, 0);
            PlayerPrefs.SetInt(Constants.Earnings, Earnings);
            print("Earnings: " + Earnings);

            // For example, a stored total of 20.5 and a job of 12 stores 32.5.
            Distance = PlayerPrefs.GetFloat(Constants.JobDistance, 0)+ PlayerPrefs.GetFloat(Constants.DistanceCovered, 0);
            PlayerPrefs.SetFloat(Constants.DistanceCovered, Distance);
            print("Distance:"+Distance+"JD: "+ PlayerPrefs.GetFloat(Constants.JobDistance, 0) + "DC: "+ PlayerPrefs.GetFloat(Constants.DistanceCovered, 0));

            DeliveryType = PlayerPrefs.GetString(Constants.Type, Constants.NA);
            print("DeliveryType: "+ DeliveryType);

            Coins = PlayerPrefs.GetInt(Constants.Coins, 0) + PlayerPrefs.GetInt(Constants.JobEarning, 0);
            PlayerPrefs.SetInt(Constants.Coins, Coins);
            print("Coins: " + Coins);

            // CTime is the minutes elapsed at the last timer tick. PassedJobs was just
            // incremented, so the divisor is at least 1. For example, CTime 8, a stored average of
            // 6 and PassedJobs 3 store (8 + 6 * 2) / 3 ≈ 6.67.
            AvgTime = (PlayerPrefs.GetFloat(Constants.CTime, 0)+ PlayerPrefs.GetFloat(Constants.AverageTime, 0) * (PassedJobs - 1))/PassedJobs;
            PlayerPrefs.SetFloat(Constants.AverageTime, AvgTime);

            

            print("AvgTime: " + AvgTime);

            // Cases match the type texts offered by JobScheduler and stored under the Type key by
            // JobSelectScript; NA or any other text is only printed.
            switch (DeliveryType)
            {
                case "Drums":
                    // Each case reads the count for its type, adds one and stores it back under
                    // the matching CType key.
                    TypeTotal = PlayerPrefs.GetInt(Constants.CTypeDrums, 0);
                    TypeTotal++;
                    PlayerPrefs.SetInt(Constants.CTypeDrums, TypeTotal);
                    print("Drums: " + TypeTotal);
                    break;

                case "Boxes":
                    TypeTotal = PlayerPrefs.GetInt(Constants.CTypeBoxes, 0);
                    TypeTotal++;
                    PlayerPrefs.SetInt(Constants.CTypeBoxes, TypeTotal);
                    print("Boxes: " + TypeTotal);
                    break;

                case "Missiles":
                    TypeTotal = PlayerPrefs.GetInt(Constants.CTypeMissiles, 0);
                    TypeTotal++;
                    PlayerPrefs.SetInt(Constants.CTypeMissiles, TypeTotal);
                    print("Missiles: " + TypeTotal);
                    break;

                case "Grenades":
                    TypeTotal = PlayerPrefs.GetInt(Constants.CTypeGrenades, 0);
                    TypeTotal++;
                    PlayerPrefs.SetInt(Constants.CTypeGrenades, TypeTotal);
                    print("Grenades: " + TypeTotal);
                    break;

                case "Weapons":
                    TypeTotal = PlayerPrefs.GetInt(Constants.CTypeWeapons, 0);
                    TypeTotal++;
                    PlayerPrefs.SetInt(Constants.CTypeWeapons, TypeTotal);
                    print("Weapons: " + TypeTotal);
                    break;

                case "Container":
                    TypeTotal = PlayerPrefs.GetInt(Constants.CTypeContainer, 0);
                    TypeTotal++;
                    PlayerPrefs.SetInt(Constants.CTypeContainer, TypeTotal);
                    print("Container: " + TypeTotal);
                    break;

                default:
                    print(DeliveryType);
                    break;

            }

        }
        else if (PlayerPrefs.GetInt(Constants.LevelState)==0)
        {
            FailPanel.SetActive(true);
            PassPanel.SetActive(false);

            // Read without a default, so a missing key counts as 0 and the first failure stores 1.
            FailedJobs = PlayerPrefs.GetInt(Constants.JobsFailed);
            FailedJobs++;
            PlayerPrefs.SetInt(Constants.JobsFailed, FailedJobs);
            print("Failed: " + FailedJobs);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
