// Stand-in for the rest of the Unity engine that the game's scripts call: Debug, Application,
// Resources and Sprite, and the physics parts (Collider, Collision, Rigidbody).
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Reachable where this machine has a network interface up.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// No browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A sprite named after Resources/path.png beside the program, where that file exists.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Sprite(Path.GetFileName(path)) as T : null;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject hit)
        {
            gameObject = hit;
        }

        public GameObject gameObject { get; }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }
}
