/*
 * Holds the PlayerPrefs key strings and fixed name tables shared by the scripts. Every reader and
 * writer of a saved value must use the same field here.
 */
using UnityEngine;

public class Constants
{

    public enum DeliveryTypes
    {
        Oil = 1,
        Boxes = 2,
        Missiles = 3,
        Granades = 4,
        Weapons = 5,
        Container = 6
        
    }

    /// <summary>
    /// Holds the name of the selected job entry, such as "Job 3", or NA when none is selected.
    /// </summary>
    public static string Job = "Job";
    public static string RestartJob = "RestartJob";
    public static string CurrentLevel = "CurrentLevel";
    public static string NA = "NA";
    /// <summary>
    /// Delivery type text of the selected job. ParkingScript matches it by name to a scene object,
    /// and GameOverPanelScript matches it to the count keys.
    /// </summary>
    public static string Type = "Type";

    public static string Truck = "Truck";

    public static string BTruck1 = "BTruck1";
    public static string BTruck2 = "BTruck2";
    public static string BTruck4 = "BTruck4";
    public static string BTruckP = "BTruckP";

    public static string[] CTruck = { "CTruck1", "CTruck2", "CTruckP", "CTruck4" };

    public static string Name = "Name";
    public static string Earnings = "Earnings";
    public static string Coins = "Coins";
    public static string Rank = "Rank";

    public static string[] RankNames = { "Trainee", "Beginner", "Student", "Mid-Tier", "Semi-Expert", "Expert", "Professional", "Veteran", "Master", "Grand-Master" };

    public static string Reward = "Reward";

    public static string JobTime = "JobTime";
    public static string JobDistance = "JobDistance";
    public static string JobEarning = "JobEarning";
    public static string DistanceCovered = "DistanceCovered";
    public static string FavoriteType = "FavoriteType";
    public static string JobsTotal = "JobsTotal";
    public static string JobsPassed = "JobsPassed";
    public static string JobsFailed = "JobsFailed";
    public static string AverageTime = "AverageTime";
    /// <summary>
    /// Key for the elapsed minutes of the running job; its text is the same as NA's value.
    /// </summary>
    public static string CTime = "NA";

    public static string NextBtn = "NextBtn";

    /// <summary>
    /// Set to 1 after a delivery is dropped and 0 after a crash. GameOverPanelScript picks its
    /// panel from it and then resets it to 0.
    /// </summary>
    public static string LevelState = "LevelState";

    public static string CTypeDrums = "CTypeDrums";
    public static string CTypeBoxes = "CTypeBoxes";
    public static string CTypeGrenades = "CTypeGrenades";
    public static string CTypeMissiles = "CTypeMissiles";
    public static string CTypeWeapons = "CTypeWeapons";
    public static string CTypeContainer = "CTypeContainer";




    
}
