/*
 * Drives the game from the console. Main starts the engine on the first scene, then hands each
 * typed line to Command until input ends or a line reads quit, and saves PlayerPrefs on the way
 * out. Command splits a line into a verb and the rest and calls Click, Wait, Drive, Hit or Show,
 * then steps one frame. Those methods find objects by name or tag and deliver the call that a tap,
 * a trigger or a collision would. Start has to come first, because Boot finds the first scene's
 * builder among those that Scenes.Register hands the engine.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the first scene, then turns each typed command into the player's
/// input, each followed by one frame.
/// </summary>
public static class Game
{
    const string Help = "Commands: click NAME, wait SECONDS, drive SPOT [WHEEL...], leave SPOT [WHEEL...], hit NAME, show, quit";

    public static void Main()
    {
        Start();
        Console.WriteLine(Help);
        string line;
        // End of input ends the loop just as quit does, and PlayerPrefs are saved either way; the
        // quit line itself runs no frame.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line);
        }
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.Boot("CompanySplash");
    }

    public static void Command(string line)
    {
        // Splitting at the first space only keeps a name with spaces whole for click and hit, as
        // "Truck 1 final". names splits the rest again for drive and leave, so "leave PickingSpot
        // RearLeftWheel" gives the spot PickingSpot and one wheel.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string[] names = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "click")
        {
            Click(rest);
        }
        else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // The invariant culture makes "1.5" parse the same on every machine; a wait whose
            // number does not parse falls through to the help line.
            Wait(seconds);
        }
        else if ((words[0] == "drive" || words[0] == "leave") && names.Length > 0)
        {
            // A drive or leave with no spot prints help instead; every name after the spot is a
            // wheel.
            Drive(names[0], words[0] == "drive", names.Skip(1).ToArray());
        }
        else if (words[0] == "hit")
        {
            Hit(rest);
        }
        else if (words[0] == "show")
        {
            Show();
        }
        else if (words[0] != "")
        {
            Console.WriteLine(Help);
        }
        // Every line ends with a frame, unknown and empty ones too, so a scene load that a click
        // asks for happens before the next command is read.
        Engine.Frame();
    }

    /// <summary>
    /// Presses the first active button of that name; an inactive or non-interactable one does
    /// nothing, as on screen.
    /// </summary>
    public static void Click(string name)
    {
        // Where names repeat, as Play and Back on more than one panel and OK on three, only the
        // first button the search yields is tried.
        Button button = UnityEngine.Object.FindObjectsOfType(typeof(Button)).Cast<Button>().FirstOrDefault(b => b.gameObject.name == name);
        if (button == null || !button.interactable)
        {
            Console.WriteLine("No button to press: " + name);
            return;
        }
        button.onClick.Invoke();
    }

    public static void Wait(float seconds)
    {
        // The count is in unscaled frames of Engine.Step, 0.02 seconds. wait 2 runs 100 frames,
        // wait 0.3 runs 15, and wait 0.001 or a negative time runs none; Command then adds its own
        // frame. With timeScale 0.5, wait 2 still runs 100 frames, but game time moves only 1
        // second.
        for (int frame = (int)Math.Round(seconds / Engine.Step); frame > 0; frame--)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Driving onto the spot moves the truck there and the wheels (all four if none are named)
    /// enter its trigger; leaving, they exit it.
    /// </summary>
    public static void Drive(string spot, bool enter, params string[] wheels)
    {
        // The spot is looked up by tag and the truck by the Player tag; wheels below are looked up
        // by name.
        GameObject target = GameObject.FindGameObjectWithTag(spot);
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        if (target == null || truck == null)
        {
            Console.WriteLine("No " + spot + " to drive to");
            return;
        }
        if (enter)
        {
            // Only driving on moves the truck; leaving keeps it where it stands.
            truck.transform.position = target.transform.position;
        }
        foreach (string wheel in wheels.Length == 0 ? Scenes.Wheels : wheels)
        {
            GameObject found = GameObject.Find(wheel);
            if (found == null || found.GetComponent<Collider>() == null)
            {
                Console.WriteLine("No wheel " + wheel);
                continue;
            }
            // The spot's scripts get OnTriggerEnter or OnTriggerExit with the wheel's Collider, as
            // physics would send. A missing wheel is reported and the rest still go.
            target.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", found.GetComponent<Collider>());
        }
    }

    public static void Hit(string name)
    {
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        GameObject other = GameObject.Find(name);
        if (truck == null || other == null)
        {
            Console.WriteLine("Nothing to hit: " + name);
            return;
        }
        // The truck's scripts get OnCollisionEnter carrying the named object, as if the truck had
        // run into it; "hit Rock" meets the rock each level puts out.
        truck.SendMessage("OnCollisionEnter", new Collision(other));
    }

    /// <summary>
    /// Prints the screen: the scene, each active text, button and image, and where the truck and
    /// the camera stand.
    /// </summary>
    public static void Show()
    {
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            if (found is Text text)
            {
                Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
            }
            else if (found is Button button)
            {
                Image face = button.GetComponent<Image>();
                // A non-interactable button is marked locked, followed by its Image's sprite name
                // if it has one.
                Console.WriteLine("  [" + button.gameObject.name + "]" + (button.interactable ? "" : " (locked)") + (face?.sprite == null ? "" : " " + face.sprite.name));
            }
            else if (found is Image image && image.GetComponent<Button>() == null)
            {
                // Images on buttons were printed with their button above, so only free-standing
                // ones come here.
                Console.WriteLine("  " + image.gameObject.name + (image.sprite == null ? "" : " (" + image.sprite.name + ")"));
            }
        }
        GameObject truck = GameObject.FindGameObjectWithTag("Player");
        if (truck != null)
        {
            Console.WriteLine("  Truck " + truck.name + " at " + truck.transform.position);
        }
        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        if (cam != null)
        {
            Console.WriteLine("  Camera at " + cam.transform.position);
        }
    }
}
