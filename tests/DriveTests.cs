/*
 * Drives the truck-delivery scene through the Play helper: each test starts at the drive with
 * Play.ToDrive, feeds Play.Run steps as text (clicking a named button, waiting some seconds,
 * moving named wheels into or out of a tagged spot, hitting a named object) and then checks
 * objects found by tag or name, PlayerPrefs keys from Constants and the scene name Play reports.
 * Values such as the current level, the job type and its earning are read back from PlayerPrefs
 * rather than fixed, so the tests hold for whichever job ToDrive set up. Faces backs the arrow
 * checks by comparing a transform's forward with the way to its target.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DriveTests
{
    /// <summary>
    /// Whether the object faces the target, as the arrow does.
    /// </summary>
    static void Faces(GameObject target, Transform from)
    {
        // Turning the forward axis (0, 0, 1) by the rotation gives the unit direction the
        // transform faces, so an identity rotation faces +z.
        Vector3 facing = from.rotation * Vector3.forward;
        Vector3 way = (target.transform.position - from.position).normalized;
        // The three component gaps must sum to under 0.001: float error from the quaternion
        // products passes and any real turn fails. A target at the same position gives NaN from
        // normalized, which fails too.
        Assert.True(System.Math.Abs(facing.x - way.x) + System.Math.Abs(facing.y - way.y) + System.Math.Abs(facing.z - way.z) < 0.001f);
    }

    [Fact]
    public void DriveSetsUpOneLevelTruckAndCargoAtTheSpawnPoint()
    {
        Play.ToDrive();
        SpawnTruck spawn = Play.Script<SpawnTruck>();
        int level = PlayerPrefs.GetInt(Constants.CurrentLevel);
        // Exactly the level at CurrentLevel is active: with level 1 the expected list is {false,
        // true}.
        Assert.Equal(new[] { level == 0, level == 1 }, spawn.Levels.Select(l => l.activeSelf));
        // Of the four trucks only the first is active, and it is the one that must stand at the
        // spawn point.
        Assert.Equal(new[] { true, false, false, false }, spawn.Trucks.Select(t => t.activeSelf));
        Transform truck = spawn.Trucks[0].transform;
        Vector3 spawnPoint = GameObject.Find("SpawnPoint").transform.position;
        // Assert.Equal on the struct compares the three floats exactly.
        Assert.Equal(spawnPoint, truck.position);
        // Moving the truck away first shows that Respawn puts it back, rather than finding it
        // already there.
        truck.position = new Vector3(7, 0, 9);
        Play.Run("click Respawn");
        Assert.Equal(spawnPoint, truck.position);

        GameObject pickup = GameObject.FindGameObjectWithTag("PickingSpot");
        Assert.Null(GameObject.FindGameObjectWithTag("DroppingSpot"));
        // Before loading there is a pickup but no drop spot, and the arrow points at the pickup.
        Faces(pickup, GameObject.FindGameObjectWithTag("Arrow").transform);
        Transform marker = pickup.transform.Find("Marker");
        // Quaternion is a struct, so this keeps the marker's rotation as it was; after a second of
        // play the marker must have turned.
        Quaternion turned = marker.rotation;
        Play.Run("wait 1");
        Assert.NotEqual(turned, marker.rotation);

        // Only the job's cargo stays in the level, hidden until loaded.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Delivery"));
        // The cargo is the active level's child named after the job's Type key, so the test
        // follows whatever job ToDrive picked.
        Transform cargo = spawn.Levels[level].transform.Find(PlayerPrefs.GetString(Constants.Type));
        Play.Run("drive PickingSpot", "click Load");
        // After loading, the one Delivery object found is that same child, not a new copy.
        Assert.Same(cargo.gameObject, GameObject.FindGameObjectsWithTag("Delivery").Single());
    }

    [Fact]
    public void DeliveryLoadsAtThePickupAndUnloadsAtTheDrop()
    {
        Play.ToDrive();
        ParkingScript parking = Play.Script<ParkingScript>();
        // Load shows only while all four wheels are in the pickup: three are not enough, the
        // fourth brings it up and one wheel leaving takes it away.
        Play.Run("drive PickingSpot FrontLeftWheel FrontRightWheel RearRightWheel");
        Assert.False(parking.BtnLoad.activeSelf);
        Play.Run("drive PickingSpot RearLeftWheel");
        Assert.True(parking.BtnLoad.activeSelf);
        Play.Run("leave PickingSpot FrontLeftWheel");
        Assert.False(parking.BtnLoad.activeSelf);

        // Driving the front left wheel back in restores all four, so Load can be clicked; loading
        // removes the pickup spot and opens the drop spot.
        Play.Run("drive PickingSpot FrontLeftWheel", "click Load");
        Assert.Null(GameObject.FindGameObjectWithTag("PickingSpot"));
        GameObject drop = GameObject.FindGameObjectWithTag("DroppingSpot");
        Faces(drop, GameObject.FindGameObjectWithTag("Arrow").transform);
        // Loading cleared the wheels, so three in the drop spot are not enough.
        Play.Run("drive DroppingSpot FrontLeftWheel FrontRightWheel RearRightWheel");
        Assert.False(parking.BtnUnload.activeSelf);
        Play.Run("drive DroppingSpot RearLeftWheel");
        Assert.True(parking.BtnUnload.activeSelf);

        // The truck and camera are found before unloading; the checks that follow show the truck
        // frozen in place, the canvas gone, RotateCam on and RCC_Camera off.
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        Play.Run("click Unload");
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.LevelState));
        Assert.Equal(RigidbodyConstraints.FreezePosition, truck.GetComponent<Rigidbody>().constraints);
        Assert.Null(GameObject.FindGameObjectWithTag("Canvas"));
        Assert.True(cam.GetComponent<RotateCam>().enabled);
        Assert.False(cam.GetComponentInParent<RCC_Camera>().enabled);
        // Two seconds after unloading, the game-over scene is up with its pass panel.
        Play.Run("wait 2");
        Assert.Equal("GameOver", Play.Scene);
        Assert.True(Play.Script<GameOverPanelScript>().PassPanel.activeSelf);
    }

    [Fact]
    public void TimerCountsDownWithGameTimeAndFailsTheJobWhenItRunsOut()
    {
        Play.ToDrive();
        Text timer = Play.Script<ParkingScript>().TXT_timer;
        // The timer shows minutes and seconds left: it reads 19:59 just after the start and loses
        // one per waited second, so 10 seconds give 19:49.
        Assert.Equal("19:59", timer.text);
        Play.Run("wait 10");
        Assert.Equal("19:49", timer.text);
        // After 1170 seconds in all the job still runs; 20 more bring the game-over scene with the
        // fail panel and one failed job counted.
        Play.Run("wait 1160");
        Assert.Equal("OffRoadScene", Play.Scene);
        Play.Run("wait 20");
        Assert.Equal("GameOver", Play.Scene);
        Assert.True(Play.Script<GameOverPanelScript>().FailPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.JobsFailed));
    }

    [Fact]
    public void CrashIntoAnObstacleStopsTheTruckAndFailsTheJob()
    {
        Play.ToDrive();
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        // Hitting the spawn point is no crash: the canvas stays up and RotateCam stays off.
        Play.Run("hit SpawnPoint");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Canvas"));
        Assert.False(cam.GetComponent<RotateCam>().enabled);

        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        // Hitting the rock ends the drive: the truck is frozen, the canvas and arrow go, and the
        // camera passes from RCC_Camera to RotateCam, whose position then changes within a second.
        Play.Run("hit Rock");
        Assert.Equal(RigidbodyConstraints.FreezePosition, truck.GetComponent<Rigidbody>().constraints);
        Assert.Null(GameObject.FindGameObjectWithTag("Canvas"));
        Assert.Null(GameObject.FindGameObjectWithTag("Arrow"));
        Assert.False(cam.GetComponentInParent<RCC_Camera>().enabled);
        Assert.True(cam.GetComponent<RotateCam>().enabled);
        Vector3 seen = cam.transform.position;
        Play.Run("wait 1");
        Assert.NotEqual(seen, cam.transform.position);
        // 5.4 seconds after the crash the drive is still loaded; by 5.5 the game-over scene is.
        Play.Run("wait 4.4");
        Assert.Equal("OffRoadScene", Play.Scene);
        Play.Run("wait 0.1");
        Assert.Equal("GameOver", Play.Scene);
        Assert.True(Play.Script<GameOverPanelScript>().FailPanel.activeSelf);
        // A failed job counts in the total and in the failures, but adds no pass, earnings or
        // distance.
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.JobsTotal));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.JobsFailed));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.JobsPassed));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.Earnings));
        Assert.Equal(0, PlayerPrefs.GetFloat(Constants.DistanceCovered));
    }

    [Fact]
    public void PauseStopsTimeUntilResume()
    {
        Play.ToDrive();
        Text timer = Play.Script<ParkingScript>().TXT_timer;
        // With the time scale at 0, three waited seconds leave the timer at 19:59; after Resume
        // the same three seconds take it to 19:56.
        Play.Run("click Pause", "wait 3");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("PausePanel"));
        Assert.Equal("19:59", timer.text);
        Play.Run("click Resume", "wait 3");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PausePanel"));
        Assert.Equal("19:56", timer.text);
    }

    [Fact]
    public void RestartReloadsTheSameLevelThroughTheRestartScene()
    {
        Play.ToDrive();
        int level = PlayerPrefs.GetInt(Constants.CurrentLevel);
        Play.Run("click Pause", "click Restart");
        Assert.Equal(1, Time.timeScale);
        // Restart passes through RestartScene: that scene is up 0.5 s after the click, and 2 s
        // later the drive is back with the same level active.
        Play.Run("wait 0.5");
        Assert.Equal("RestartScene", Play.Scene);
        Play.Run("wait 2");
        Assert.Equal("OffRoadScene", Play.Scene);
        Assert.True(Play.Script<SpawnTruck>().Levels[level].activeSelf);

        // The same restart from the game-over scene, reached 5.5 s after a crash as in the crash
        // test, reloads the same level and leaves RestartJob at 0.
        Play.Run("hit Rock", "wait 5.5", "click Restart", "wait 0.5", "wait 2");
        Assert.Equal("OffRoadScene", Play.Scene);
        Assert.True(Play.Script<SpawnTruck>().Levels[level].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.RestartJob));
    }

    [Fact]
    public void HomeLoadsTheMenuWithAnAdOnlyFromThePause()
    {
        Play.ToDrive();
        Play.Run("click Pause");
        // The interstitial is printed only when Play.Online is true; Home from the pause also
        // restores the time scale and loads the menu.
        Assert.Equal(Play.Online, Play.Output("click Home", "wait 0.5").Contains("interstitial"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Menu", Play.Scene);

        Play.ToDrive();
        // From the game-over scene after a crash, Home loads the menu without any interstitial.
        Play.Run("hit Rock", "wait 5.5");
        Assert.DoesNotContain("interstitial", Play.Output("click Home", "wait 0.5"));
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void GameOverRecordsAPassWithTheRunningAverageTime()
    {
        Play.ToDrive();
        string type = PlayerPrefs.GetString(Constants.Type);
        int earning = PlayerPrefs.GetInt(Constants.JobEarning);
        float distance = PlayerPrefs.GetFloat(Constants.JobDistance);
        // The counters are seeded with known values so each change can be checked: total and
        // passes rise by one, failures stay, and earnings, coins and distance gain the job's own
        // figures.
        PlayerPrefs.SetInt(Constants.JobsTotal, 5);
        PlayerPrefs.SetInt(Constants.JobsPassed, 2);
        PlayerPrefs.SetInt(Constants.JobsFailed, 3);
        PlayerPrefs.SetFloat(Constants.AverageTime, 6);
        PlayerPrefs.SetInt(Constants.Earnings, 1000);
        PlayerPrefs.SetInt(Constants.Coins, 100);
        PlayerPrefs.SetFloat(Constants.DistanceCovered, 30.5f);
        PlayerPrefs.SetInt("CType" + type, 4);
        Play.Deliver();

        Assert.Equal(6, PlayerPrefs.GetInt(Constants.JobsTotal));
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.JobsPassed));
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.JobsFailed));
        Assert.Equal(1000 + earning, PlayerPrefs.GetInt(Constants.Earnings));
        Assert.Equal(100 + earning, PlayerPrefs.GetInt(Constants.Coins));
        Assert.Equal(30.5f + distance, PlayerPrefs.GetFloat(Constants.DistanceCovered));
        // The per-type count, kept under CType plus the job type, rises by one.
        Assert.Equal(5, PlayerPrefs.GetInt("CType" + type));
        // Delivered within the first minute: (1 + 6 * 2) / 3.
        Assert.Equal(13f / 3, PlayerPrefs.GetFloat(Constants.AverageTime), 4);
        GameOverPanelScript results = Play.Script<GameOverPanelScript>();
        // The results panel shows the job's distance with KM appended and its earning as plain
        // text.
        Assert.Equal(distance + "KM", results.JDistanceTxt.text);
        Assert.Equal(earning.ToString(), results.JCoinTxt.text);
    }

    [Fact]
    public void NextOpensTheJobPanelOnce()
    {
        Play.ToDrive();
        Play.Deliver();
        // Next loads the menu within 0.1 s, and Play.Open then reports only the job panel's
        // letter.
        Play.Run("click Next", "wait 0.1");
        Assert.Equal("Menu", Play.Scene);
        Assert.Equal("J", Play.Open());
        // NextBtn is cleared once the menu has used it.
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.NextBtn));
    }
}
