/*
 * Checks the splash screens and the menu through the Play helper: Play.ToMenu loads the menu,
 * optionally with an action that seeds PlayerPrefs, and Play.Run, Play.Open and Play.Output click
 * buttons by name and report the open panels and the printed output. The tests cover panel
 * navigation, the generated job board and its rank locks, picking a job, the truck showroom and
 * buying, free coins, the checks before the drive loads, the store pages and the single ad manager
 * that outlives scene loads. The static tables list what a generated job may show, and Bars reads
 * the showroom's stat bars by reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Titles and Types pair by index: a job titled Send Grenades must show the type Grenades, and
    /// its picture's sprite is named after the title.
    /// </summary>
    static readonly string[] Titles = { "Take Drums", "Parcel the Boxes", "Deliver Missiles", "Send Grenades", "Ship Weapons", "Transfer Container" };
    static readonly string[] Types = { "Drums", "Boxes", "Missiles", "Grenades", "Weapons", "Container" };
    /// <summary>
    /// A job's earnings are some base times its level times ten, so level 3 on base 45 shows 1350.
    /// Bases and Distances have seven entries, one more than the types, and a job only has to match
    /// one of them.
    /// </summary>
    static readonly int[] Bases = { 50, 45, 65, 40, 60, 70, 30 };
    /// <summary>
    /// A job's shown distance, once parsed, must equal one of these values exactly.
    /// </summary>
    static readonly float[] Distances = { 12f, 11.5f, 15.2f, 13.4f, 9.3f, 12.7f, 10.6f };

    [Fact]
    public void SplashesLeadToTheMenuTwoSecondsEach()
    {
        Play.Start();
        // Each splash lasts two seconds: at 1.9 s the company splash is still up, at 2.0 the game
        // splash takes over, and 2 s later the menu loads.
        Play.Run("wait 1.9");
        Assert.Equal("CompanySplash", Play.Scene);
        Play.Run("wait 0.1");
        Assert.Equal("GameSplash", Play.Scene);
        Play.Run("wait 2");
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void MenuButtonsShowAndHideTheirPanels()
    {
        Play.ToMenu();
        PlayScript play = Play.Script<PlayScript>();
        // Each step is a button to click and, after the colon, the panel letters Play.Open must
        // give next; Profile toggles, so clicking it twice goes from MP back to M.
        string[] steps =
        {
            "Jobs:J", "Back:M", "Trucks:T", "Back:M", "Profile:MP", "Profile:M", "Profile:MP", "CloseProfile:M",
            "Profile:MP", "ShowJobs:MJ", "CloseJobs:M", "Play:T",
        };
        foreach (string step in steps)
        {
            Play.Run("click " + step.Split(':')[0]);
            Assert.Equal(step.Split(':')[1], Play.Open());
        }
        // The last step, Play with no truck owned, leaves the buy panel up; OK closes it, and Buy
        // opens NoCoinsPanel, which OK closes too.
        Assert.True(play.BPanel.activeSelf);
        Play.Run("click OK");
        Assert.False(play.BPanel.activeSelf);
        Play.Run("click Buy");
        GameObject noCoins = GameObject.Find("NoCoinsPanel");
        Play.Run("click OK");
        Assert.False(noCoins.activeSelf);
    }

    [Fact]
    public void JobBoardListsTwentyJobsLockedAboveTheRankCap()
    {
        Play.ToMenu(() =>
        {
            PlayerPrefs.SetInt(Constants.Rank, 1);
            PlayerPrefs.SetString(Constants.Job, "Job 3");
        });
        // Loading the menu replaces the job saved in the setup with Constants.NA.
        Assert.Equal(Constants.NA, PlayerPrefs.GetString(Constants.Job));
        for (int a = 0; a < 20; a++)
        {
            Transform job = GameObject.Find("Job " + a).transform;
            int typeNo = Array.IndexOf(Titles, Play.Text(job, "Title"));
            Assert.Equal(Types[typeNo], Play.Text(job, "Type"));
            int level = int.Parse(Play.Text(job, "Level"));
            // Job a has a level from a + 1 to a + 2, capped at 19, except the last, which is
            // always 20: a = 0 allows 1 or 2, a = 18 only 19, a = 19 only 20.
            Assert.InRange(level, a + 1, a == 19 ? 20 : Math.Min(a + 2, 19));
            Assert.Contains(Bases, b => b * level * 10 == int.Parse(Play.Text(job, "Earnings")));
            Assert.Contains(float.Parse(Play.Text(job, "Distance")), Distances);
            Assert.Equal(Titles[typeNo], job.Find("Picture").GetComponent<Image>().sprite.name);
            // Rank 1 allows up to level 6.
            Assert.Equal(level > 6, job.Find("Lock").gameObject.activeSelf);
            // The button is interactable exactly where the lock is hidden.
            Assert.Equal(level <= 6, job.GetComponent<Button>().interactable);
        }
        // Job 19 is level 20, above the rank cap, so clicking it saves nothing.
        Play.Run("click Job 19");
        Assert.Equal(Constants.NA, PlayerPrefs.GetString(Constants.Job));
    }

    [Fact]
    public void PickingAJobSavesItMarksItAndTriesToPlay()
    {
        Play.ToMenu();
        Transform first = GameObject.Find("Job 0").transform;
        // A pick stores the job's name, type, earnings and distance and switches its sprite to
        // Selected.
        Play.Run("click Job 0");
        Assert.Equal("Job 0", PlayerPrefs.GetString(Constants.Job));
        Assert.Equal(Play.Text(first, "Type"), PlayerPrefs.GetString(Constants.Type));
        Assert.Equal(int.Parse(Play.Text(first, "Earnings")), PlayerPrefs.GetInt(Constants.JobEarning));
        Assert.Equal(float.Parse(Play.Text(first, "Distance")), PlayerPrefs.GetFloat(Constants.JobDistance));
        Assert.Equal("Selected", first.GetComponent<Image>().sprite.name);
        // No truck is owned, so playing opens the showroom with the buy panel.
        Assert.Equal("T", Play.Open());
        Assert.True(Play.Script<PlayScript>().BPanel.activeSelf);

        // Back and Jobs return to the board; picking another job moves the Selected sprite to it
        // and overwrites the saved job.
        Play.Run("click Back", "click Jobs");
        GameObject second = GameObject.Find("Job 1");
        Play.Run("click Job 1");
        Assert.Equal("Unselected", first.GetComponent<Image>().sprite.name);
        Assert.Equal("Selected", second.GetComponent<Image>().sprite.name);
        Assert.Equal("Job 1", PlayerPrefs.GetString(Constants.Job));
    }

    static string Bars()
    {
        StatsScript stats = Play.Script<StatsScript>();
        // For each stat, counts how many of its bars 3 to 6 are active by reading public fields
        // such as Speed3 by reflection; "3,2,2,1,1" means three speed bars lit and one off-road
        // bar.
        return string.Join(",", new[] { "Speed", "Acc", "Grip", "Brake", "Off" }
            .Select(stat => Enumerable.Range(3, 4).Count(bar => ((GameObject)typeof(StatsScript).GetField(stat + bar).GetValue(stats)).activeSelf)));
    }

    [Fact]
    public void ShowroomStepsThroughTheFourTrucks()
    {
        // Only the second truck is owned: the first shows its price and Buy, and the second hides
        // Buy.
        Play.ToMenu(() => PlayerPrefs.SetInt(Constants.BTruck2, 1));
        Play.Run("click Trucks");
        TruckSelectionButtons showroom = Play.Script<TruckSelectionButtons>();
        Assert.Equal("Truck 1 final", GameObject.FindGameObjectsWithTag("Player").Single().name);
        Assert.Equal("1000", showroom.Pricetxt.text);
        Assert.Equal("3,2,2,1,1", Bars());
        Assert.True(showroom.BuyBtn.activeSelf);
        Assert.False(showroom.PrevBtn.interactable);

        Play.Run("click NextTruck");
        Assert.Equal("Truck2", GameObject.FindGameObjectsWithTag("Player").Single().name);
        Assert.False(showroom.BuyBtn.activeSelf);
        Assert.True(showroom.PrevBtn.interactable);

        // Three clicks from the second truck would pass the fourth, so the last click must leave
        // the showroom on Truck 4 with Next disabled; the index shown is saved under Truck, 3 here
        // and 2 after going back.
        Play.Run("click NextTruck", "click NextTruck", "click NextTruck");
        Assert.Equal("Truck 4", GameObject.FindGameObjectsWithTag("Player").Single().name);
        Assert.Equal("150000", showroom.Pricetxt.text);
        Assert.Equal("1,1,4,4,4", Bars());
        Assert.True(showroom.BuyBtn.activeSelf);
        Assert.False(showroom.NextBtn.interactable);
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.Truck));

        Play.Run("click PrevTruck");
        // One step back is the pickup, the third truck, priced at 50000.
        Assert.Equal("PickUpTruckObject", GameObject.FindGameObjectsWithTag("Player").Single().name);
        Assert.Equal("50000", showroom.Pricetxt.text);
        Assert.Equal("4,1,1,3,3", Bars());
        Assert.True(showroom.NextBtn.interactable);
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.Truck));
    }

    [Fact]
    public void ShowroomReopensOnTheSavedLastTruck()
    {
        // A saved index of 3 with that truck owned opens the showroom on Truck 4 with Buy hidden
        // and only Prev usable.
        Play.ToMenu(() =>
        {
            PlayerPrefs.SetInt(Constants.Truck, 3);
            PlayerPrefs.SetInt(Constants.BTruck4, 1);
        });
        Play.Run("click Trucks");
        TruckSelectionButtons showroom = Play.Script<TruckSelectionButtons>();
        Assert.Equal("Truck 4", GameObject.FindGameObjectsWithTag("Player").Single().name);
        Assert.Equal("150000", showroom.Pricetxt.text);
        Assert.False(showroom.BuyBtn.activeSelf);
        Assert.False(showroom.NextBtn.interactable);
        Assert.True(showroom.PrevBtn.interactable);
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenTheCoinsCoverIt()
    {
        // 12000 coins buy the second truck and leave 2000, so its price is 10000; all three coin
        // texts show the new sum.
        Play.ToMenu(() => PlayerPrefs.SetInt(Constants.Coins, 12000));
        Play.Run("click Trucks", "click NextTruck", "click Buy");
        TruckSelectionButtons showroom = Play.Script<TruckSelectionButtons>();
        Assert.Equal(2000, PlayerPrefs.GetInt(Constants.Coins));
        Assert.Equal(new[] { "2000", "2000", "2000" }, new[] { showroom.Coin.text, showroom.CoinsJ.text, showroom.CoinsT.text });
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.BTruck2));
        Assert.False(showroom.BuyBtn.activeSelf);

        // The pickup is next, and 2000 coins do not cover it, so nothing is taken, it stays
        // unowned and NoCoinsPanel opens.
        Play.Run("click NextTruck", "click Buy");
        Assert.Equal(2000, PlayerPrefs.GetInt(Constants.Coins));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.BTruckP));
        Assert.True(showroom.NoCoinsPanel.activeSelf);
    }

    [Fact]
    public void FreeCoinsShowTheAdAndPayByRankOnEveryOpening()
    {
        Play.ToMenu(() =>
        {
            // At rank 2 each opening pays 4500: 100 coins become 4600, and a second opening makes
            // 9100.
            PlayerPrefs.SetInt(Constants.Rank, 2);
            PlayerPrefs.SetInt(Constants.Coins, 100);
        });
        // Play.Output gathers what the steps print, which is where the rewarded video ad shows up.
        Assert.Contains("rewarded video", Play.Output("click FreeCoins"));
        GameObject panel = GameObject.Find("RewardPanel");
        Assert.Equal("4500", GameObject.Find("Reward").GetComponent<Text>().text);
        Assert.Equal("4600", GameObject.Find("CoinsM").GetComponent<Text>().text);
        Play.Run("click OK");
        Assert.False(panel.activeSelf);
        Play.Run("click FreeCoins");
        Assert.Equal(9100, PlayerPrefs.GetInt(Constants.Coins));
    }

    [Fact]
    public void PlayNeedsAnOwnedTruckAndAJobBeforeLoadingTheDrive()
    {
        Play.ToMenu();
        // With no truck owned, Play opens the showroom and its buy panel; once BTruck1 is set, the
        // default first truck counts as owned and Play opens the job board.
        Play.Run("click Play");
        Assert.Equal("T", Play.Open());
        Assert.True(Play.Script<PlayScript>().BPanel.activeSelf);

        PlayerPrefs.SetInt(Constants.BTruck1, 1);
        Play.Run("click Back", "click Play");
        Assert.Equal("J", Play.Open());

        // Picking a job then starts the load: 0.4 s later the load panel is up and the menu still
        // loaded, and by 0.5 s the drive has loaded, with the interstitial printed only in that
        // last step and only when online.
        string output = Play.Output("click Job 0", "wait 0.4");
        Assert.True(Play.Script<PlayScript>().LoadPanel.activeSelf);
        Assert.Equal("Menu", Play.Scene);
        Assert.Equal(Play.Online, Play.Output("wait 0.1").Contains("interstitial"));
        Assert.DoesNotContain("interstitial", output);
        Assert.Equal("OffRoadScene", Play.Scene);
    }

    /// <summary>
    /// Each truck index reads its own ownership key, the pickup's being BTruckP.
    /// </summary>
    [Fact]
    public void PlayChecksTheSelectedTrucksOwnKey()
    {
        Play.ToMenu(() => PlayerPrefs.SetString(Constants.Job, "Job 0"));
        PlayScript play = Play.Script<PlayScript>();
        string[] keys = { Constants.BTruck1, Constants.BTruck2, Constants.BTruckP, Constants.BTruck4 };
        // Each index is checked twice: unowned, PlayOffraod opens the buy panel and not the load
        // panel; once that index's key is set, it opens the load panel instead.
        for (int truck = 0; truck < 4; truck++)
        {
            PlayerPrefs.SetInt(Constants.Truck, truck);
            PlayerPrefs.SetString(Constants.Job, "Job 0");
            play.PlayOffraod();
            Assert.True(play.BPanel.activeSelf);
            Assert.False(play.LoadPanel.activeSelf);

            // Both panels are closed again so every check starts from them hidden.
            play.BPanel.SetActive(false);
            PlayerPrefs.SetInt(keys[truck], 1);
            play.PlayOffraod();
            Assert.False(play.BPanel.activeSelf);
            Assert.True(play.LoadPanel.activeSelf);
            play.LoadPanel.SetActive(false);
        }
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStorePages()
    {
        Play.ToMenu();
        // OpenURL here prints the address, so the output carries both store pages.
        string output = Play.Output("click RateUs", "click MoreGames");
        Assert.Contains("market://details?id=com.example.truck.simulator", output);
        Assert.Contains("https://play.google.com/store/apps/developer?id=Example+Studio", output);
    }

    [Fact]
    public void OneAdManagerOutlivesEveryMenuVisit()
    {
        Play.ToDrive();
        // After going home through the pause, the menu holds this same ad manager and no second
        // one.
        GameObject ads = GameObject.FindGameObjectWithTag("AdManager");
        Play.Run("click Pause", "click Home", "wait 0.5");
        Assert.Equal("Menu", Play.Scene);
        Assert.Same(ads, GameObject.FindGameObjectsWithTag("AdManager").Single());
    }
}
