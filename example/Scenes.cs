/*
 * Builds the game's scenes in code for the engine's player loop. Register gives Engine one builder
 * per scene name, and the builder runs each time that scene loads, so every visit gets new
 * objects. The three splash scenes are a single object with one script. Menu, OffRoadScene and
 * GameOver make a tree of panels, labels and buttons through Make, Panel, Label and Press, then
 * set each script's fields and hook each button to a script method. Engine runs a builder while
 * building, so nothing wakes until it returns; then Awake and OnEnable reach every active object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as the editor would hold it: the objects, names, tags and Inspector fields that
/// the game's scripts look up, and each button wired to the script method it is for.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The wheel names double as the wheel objects' tags in Truck, and Game.Drive uses all four
    /// when no wheel is named.
    /// </summary>
    public static readonly string[] Wheels = { "FrontLeftWheel", "FrontRightWheel", "RearRightWheel", "RearLeftWheel" };

    /// <summary>
    /// The same four names are made as showroom trucks in Menu and as drivable trucks in
    /// OffRoadScene, so an index means the same truck in both arrays.
    /// </summary>
    static readonly string[] TruckNames = { "Truck 1 final", "Truck2", "PickUpTruckObject", "Truck 4" };

    public static void Register()
    {
        // A splash scene is one root object named after the scene, carrying its script.
        Engine.Register("CompanySplash", () => Make("CompanySplash").AddComponent<CompanySplash>());
        Engine.Register("GameSplash", () => Make("GameSplash").AddComponent<GameSplash>());
        Engine.Register("RestartScene", () => Make("RestartScene").AddComponent<RestartingSceneScript>());
        Engine.Register("Menu", Menu);
        Engine.Register("OffRoadScene", OffRoadScene);
        Engine.Register("GameOver", GameOver);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        // A new object is active, so SetActive below changes something only for hidden ones.
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.SetActive(active);
        return made;
    }

    static GameObject Panel(string name, GameObject parent = null, bool active = true)
    {
        GameObject panel = Make(name, parent, active: active);
        // A panel is an object with an Image, so Game.Show lists it as an image line.
        panel.AddComponent<Image>();
        return panel;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static Button Press(string name, GameObject parent, UnityAction call)
    {
        // The listener is added in code where the editor would hold an OnClick entry; the object's
        // name is what Game.Click looks for.
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(call);
        return button;
    }

    static void Menu()
    {
        // Tagged so that the FreeCoins button below can find the ad object by tag when it is
        // clicked.
        Make("AdManager", tag: "AdManager").AddComponent<Ads>();
        // The job panel lies beneath the main one, so its list is made on every visit.
        GameObject jPanel = Panel("JPanel");
        GameObject mPanel = Panel("MPanel");
        GameObject pPanel = Panel("PPanel", active: false);
        GameObject tPanel = Panel("TPanel", active: false);
        GameObject rewardPanel = Panel("RewardPanel", active: false);
        GameObject loadPanel = Panel("LoadPanel", active: false);

        // Each script gets the panels it switches between, set field by field as the Inspector
        // would.
        PanelSelection selection = Make("PanelSelection").AddComponent<PanelSelection>();
        selection.MPanel = mPanel;
        selection.JPanel = jPanel;
        PlayScript play = Make("PlayScript").AddComponent<PlayScript>();
        play.JPanel = jPanel;
        play.TPanel = tPanel;
        play.MPanel = mPanel;
        play.PPanel = pPanel;
        play.LoadPanel = loadPanel;
        JobScript jobs = Make("JobScript").AddComponent<JobScript>();
        jobs.JPanel = jPanel;
        jobs.MPanel = mPanel;
        jobs.PPanel = pPanel;
        TruckScript trucks = Make("TruckScript").AddComponent<TruckScript>();
        trucks.TPanel = tPanel;
        trucks.MPanel = mPanel;
        trucks.PPanel = pPanel;
        BackScript back = Make("BackScript").AddComponent<BackScript>();
        back.TPanel = tPanel;
        back.MPanel = mPanel;
        back.JPanel = jPanel;
        ProfileScript profile = Make("ProfileScript").AddComponent<ProfileScript>();
        profile.ProfilePanel = pPanel;
        profile.JobPanel = jPanel;
        LoadLevel loadLevel = Make("LoadLevel").AddComponent<LoadLevel>();
        loadLevel.JobPanel = jPanel;
        loadLevel.ProfilePanel = pPanel;
        NoAdBtnScript noAd = Make("NoAdBtnScript").AddComponent<NoAdBtnScript>();

        Text coinsJ = Label("CoinsJ", jPanel);
        GameObject list = Make("JobList", jPanel);
        JobScheduler scheduler = list.AddComponent<JobScheduler>();
        // The job prefab is an inactive child of the list. In a copy made through Engine.Copy, the
        // copied JobSelectScript's text fields point at the copy's own labels, because they lie
        // inside the prefab. playscript leads outside the prefab and stays the shared PlayScript
        // object, and the scheduler's fields keep pointing into the prefab itself.
        GameObject prefab = Make("JobPrefab", list, active: false);
        JobSelectScript job = prefab.AddComponent<JobSelectScript>();
        // The chained assignment makes the prefab's starting sprite the very Sprite held in
        // Unselected.
        job.Unselected = prefab.AddComponent<Image>().sprite = new Sprite("Unselected");
        job.Selected = new Sprite("Selected");
        job.playscript = play.gameObject;
        prefab.AddComponent<Button>().onClick.AddListener(job.SelectJob);
        scheduler.JobPrefab = prefab;
        scheduler.JobTitleText = Label("Title", prefab);
        // Scheduler and job script share one Text each for earnings, type and distance; title,
        // level, lock and picture belong to the scheduler alone.
        scheduler.EarningsText = job.JobEarning = Label("Earnings", prefab);
        scheduler.TypeText = job.type = Label("Type", prefab);
        scheduler.DistanceText = job.JobDistance = Label("Distance", prefab);
        scheduler.LevelText = Label("Level", prefab);
        scheduler.Lock = Panel("Lock", prefab);
        scheduler.JobImages = Panel("Picture", prefab).GetComponent<Image>();
        Press("Back", jPanel, back.BackButton);
        Press("CloseJobs", jPanel, loadLevel.CloseJobs);

        Text coinsM = Label("CoinsM", mPanel);
        Press("Play", mPanel, play.PlayOffraod);
        Press("Jobs", mPanel, jobs.PanelButton);
        Press("Trucks", mPanel, trucks.PanelButton);
        Press("Profile", mPanel, profile.ShowProfile);
        // The ad object is looked up by tag only when the button is pressed, and the reward panel
        // opens once the call to show the video returns.
        Press("FreeCoins", mPanel, () =>
        {
            GameObject.FindGameObjectWithTag("AdManager").GetComponent<Ads>().showRewardedVideo();
            rewardPanel.SetActive(true);
        });
        Press("RateUs", mPanel, play.rateUs_button_click);
        Press("MoreGames", mPanel, play.moreGame_button_click);

        Press("ShowJobs", pPanel, loadLevel.DisplayJobs);
        Press("CloseProfile", pPanel, profile.CloseProfile);

        // The showroom starts before the stats, so the stats read the truck it shows.
        TruckSelectionButtons showroom = Make("TruckSelection", tPanel).AddComponent<TruckSelectionButtons>();
        // The stats object is named Gamemanager and is handed to the showroom as a GameObject, not
        // as the script.
        StatsScript stats = Make("Gamemanager", tPanel).AddComponent<StatsScript>();
        showroom.Gamemanager = stats.gameObject;
        // The showroom trucks are tagged Player, so in the menu Game.Show and Drive find one of
        // these when they look for the truck.
        showroom.Trucks = TruckNames.Select(name => Make(name, tPanel, "Player")).ToArray();
        foreach (string stat in new[] { "Speed", "Acc", "Grip", "Brake", "Off" })
        {
            for (int bar = 3; bar <= 6; bar++)
            {
                // Reflection fills twenty fields, five stats with bars 3 to 6; "Grip" and 5 set
                // Grip5 to a new panel. A name StatsScript lacks makes GetField return null, and
                // SetValue then throws out of the scene load.
                typeof(StatsScript).GetField(stat + bar).SetValue(stats, Panel(stat + bar, tPanel));
            }
        }
        Text coinsT = Label("CoinsT", tPanel);
        // The showroom and the ad reward each get all three coin labels; the showroom knows the
        // main panel's label as Coin.
        showroom.Coin = coinsM;
        showroom.CoinsJ = coinsJ;
        showroom.CoinsT = coinsT;
        showroom.Pricetxt = Label("Price", tPanel);
        showroom.PrevBtn = Press("PrevTruck", tPanel, showroom.PrevTruck);
        showroom.NextBtn = Press("NextTruck", tPanel, showroom.NextTruck);
        // The Buy button, the buy panel and the no-coins panel are each shared by two scripts,
        // which the chained assignments set together.
        showroom.BuyBtn = play.BuyBtn = Press("Buy", tPanel, showroom.Buy).gameObject;
        Press("Play", tPanel, play.PlayOffraod);
        Press("Back", tPanel, back.BackButton);
        showroom.BuyPanel = play.BPanel = Panel("BPanel", tPanel, false);
        Press("OK", showroom.BuyPanel, showroom.ShowBuyTruckPanel);
        showroom.NoCoinsPanel = noAd.NoAdsPanel = Panel("NoCoinsPanel", tPanel, false);
        Press("OK", showroom.NoCoinsPanel, noAd.HidePanel);

        AdRewardScript reward = rewardPanel.AddComponent<AdRewardScript>();
        reward.CoinTxt = Label("Reward", rewardPanel);
        reward.CoinsM = coinsM;
        reward.CoinsJ = coinsJ;
        reward.CoinsT = coinsT;
        // This OK only hides the reward panel; no script takes part.
        Press("OK", rewardPanel, () => rewardPanel.SetActive(false));
    }

    static void OffRoadScene()
    {
        GameObject controller = Make("GameController", tag: "GameController");
        // The manager and the wheel flags share the GameController object, and the manager is
        // handed the WheelTrigger directly.
        controller.AddComponent<ManagerScript>().wt = controller.AddComponent<WheelTrigger>();
        GameObject loadingPanel = Panel("LoadingPanel", active: false);
        GameObject canvas = Make("Canvas", tag: "Canvas");

        ParkingScript parking = Make("ParkingScript").AddComponent<ParkingScript>();
        // Parking starts disabled. Engine still gives it Awake when the scene wakes, but no Start
        // or Update until something enables it.
        parking.enabled = false;
        parking.LoadingPanel = loadingPanel;
        parking.TXT_timer = Label("Timer", canvas);
        parking.BtnLoad = Press("Load", canvas, parking.PickBtn).gameObject;
        parking.BtnUnload = Press("Unload", canvas, parking.DropBtn).gameObject;
        PauseScript pause = Make("PauseScript").AddComponent<PauseScript>();
        Press("Pause", canvas, pause.PauseGame);
        SpawnTruck spawn = Make("SpawnTruck").AddComponent<SpawnTruck>();
        Press("Respawn", canvas, spawn.RespawnBtn);
        // The pause panel starts hidden inside the canvas and holds Resume, Restart and Home.
        GameObject pausePanel = pause.PausePanel = Panel("PausePanel", canvas, false);
        ResumeScript resume = Make("ResumeScript").AddComponent<ResumeScript>();
        resume.PausePanel = pausePanel;
        Press("Resume", pausePanel, resume.ResumeGame);
        RestartScript restart = Make("RestartScript").AddComponent<RestartScript>();
        restart.LoadingPanel = loadingPanel;
        Press("Restart", pausePanel, restart.RestartJob);
        HomeScript home = Make("HomeScript").AddComponent<HomeScript>();
        home.LoadingPanel = loadingPanel;
        Press("Home", pausePanel, home.GoHome);

        Make("Arrow", tag: "Arrow").transform.position = new Vector3(0, 4, 0);
        spawn.parkingScript = parking;
        // The two levels lie 200 apart on x. Level2 puts its spawn point at (200, 0, 0), its
        // picking spot at (230, 0, 40) and its dropping spot at (150, 0, 120).
        spawn.Levels = new[] { Level("Level1", 0), Level("Level2", 200) };
        // Each drivable truck is a Player-tagged root object with four wheels under the same four
        // names.
        spawn.Trucks = TruckNames.Select(name => Truck(name, loadingPanel)).ToArray();

        GameObject rig = Make("CameraRig");
        rig.AddComponent<RCC_Camera>();
        GameObject cam = Make("Camera", rig, "MainCamera");
        // Rig and camera start at the same point, 6 up and 12 back along z from the origin.
        rig.transform.position = cam.transform.position = new Vector3(0, 6, -12);
        cam.AddComponent<RotateCam>().enabled = false;
    }

    static GameObject Level(string name, float x)
    {
        GameObject level = Make(name);
        Make("SpawnPoint", level).transform.position = new Vector3(x, 0, 0);
        Spot("PickingSpot", level, new Vector3(x + 30, 0, 40));
        // Spots take their tag from their name, so both levels carry a PickingSpot and a
        // DroppingSpot tag; "drive PickingSpot" gets whichever of the two the tag search returns.
        Spot("DroppingSpot", level, new Vector3(x - 50, 0, 120));
        foreach (string cargo in new[] { "Drums", "Boxes", "Missiles", "Grenades", "Weapons", "Container" })
        {
            // All six cargo objects are tagged Delivery and stand at the level's picking spot, 30
            // along x and 40 along z from the spawn point.
            Make(cargo, level, "Delivery").transform.position = new Vector3(x + 30, 0, 40);
        }
        // The rock, tagged DObjects, stands a third of the way from the spawn point to the picking
        // spot.
        Make("Rock", level, "DObjects").transform.position = new Vector3(x + 10, 0, 20);
        return level;
    }

    static void Spot(string tag, GameObject level, Vector3 position)
    {
        // The spot's name and tag are the same string; its trigger script sits on it, with a
        // Rotator marker as its child.
        GameObject spot = Make(tag, level, tag);
        spot.AddComponent<TriggerScript>();
        GameObject marker = Make("Marker", spot);
        marker.AddComponent<Rotator>();
        spot.transform.position = marker.transform.position = position;
    }

    static GameObject Truck(string name, GameObject loadingPanel)
    {
        GameObject truck = Make(name, tag: "Player");
        truck.AddComponent<Rigidbody>();
        // Each truck gets a Rigidbody and a collision script holding the loading panel; that
        // script is what Game.Hit reaches through the truck.
        truck.AddComponent<CollisionScript>().LoadingPanel = loadingPanel;
        foreach (string wheel in Wheels)
        {
            // Each wheel is named and tagged after itself and has a Collider, which Game.Drive
            // needs in order to send it into a trigger.
            Make(wheel, truck, wheel).AddComponent<Collider>();
        }
        return truck;
    }

    static void GameOver()
    {
        GameObject passPanel = Panel("PassPanel", active: false);
        GameObject failPanel = Panel("FailPanel", active: false);
        GameObject loadingPanel = Panel("LoadingPanel", active: false);
        GameOverPanelScript results = Make("GameOverPanelScript").AddComponent<GameOverPanelScript>();
        results.PassPanel = passPanel;
        results.FailPanel = failPanel;
        results.JDistanceTxt = Label("Distance", passPanel);
        results.JCoinTxt = Label("Coins", passPanel);
        Press("Next", passPanel, Make("NextScript").AddComponent<NextScript>().NextJob);
        RestartScript restart = Make("RestartScript").AddComponent<RestartScript>();
        restart.LoadingPanel = loadingPanel;
        Press("Restart", failPanel, restart.RestartJob);
        HomeScriptOver home = Make("HomeScriptOver").AddComponent<HomeScriptOver>();
        home.LoadingPanel = loadingPanel;
        // Home has no parent, so it stands at the root, outside both result panels.
        Press("Home", null, home.GoHome);
    }
}
