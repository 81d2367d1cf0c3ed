using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and commands, from a fresh start with nothing saved.
/// </summary>
static class Play
{
    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        Game.Start();
    }

    /// <summary>
    /// From the start through the splashes to the Menu, its job list made.
    /// </summary>
    public static void ToMenu(Action saved = null)
    {
        Start();
        saved?.Invoke();
        Run("wait 4.1");
    }

    /// <summary>
    /// With the first truck owned, takes Job 0 from the Menu and drives into OffRoadScene.
    /// </summary>
    public static void ToDrive()
    {
        ToMenu(() => PlayerPrefs.SetInt(Constants.BTruck1, 1));
        Run("click Job 0", "wait 0.5");
        Assert.Equal("OffRoadScene", Scene);
    }

    public static void Deliver()
    {
        Run("drive PickingSpot", "click Load", "drive DroppingSpot", "click Unload", "wait 2");
        Assert.Equal("GameOver", Scene);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Command(command);
        }
    }

    /// <summary>
    /// What the commands print.
    /// </summary>
    public static string Output(params string[] commands)
    {
        TextWriter screen = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(commands);
        }
        finally
        {
            Console.SetOut(screen);
        }
        return output.ToString();
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static bool Online
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    public static T Script<T>()
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().Single();
    }

    public static string Text(Transform parent, string child)
    {
        return parent.Find(child).GetComponent<Text>().text;
    }

    /// <summary>
    /// Which of the Menu's main, job, truck and profile panels are open, as the letters M, J, T, P.
    /// </summary>
    public static string Open()
    {
        PlayScript play = Script<PlayScript>();
        return (play.MPanel.activeSelf ? "M" : "") + (play.JPanel.activeSelf ? "J" : "") + (play.TPanel.activeSelf ? "T" : "") + (play.PPanel.activeSelf ? "P" : "");
    }
}
