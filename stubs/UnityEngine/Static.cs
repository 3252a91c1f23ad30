// Stand-in for the Unity engine: time, input, screen, application, saved settings, log and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static bool down, held;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is tracked in this stub, so any other button gives false, while Unity also
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 here, while Unity gives the size of the real screen or window.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) { Host.LoadLevel(name); }
        public static void LoadLevel(int index) { Host.LoadLevel(index); }
        // No browser here: the URL goes to the log.
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Debug.Log("Quit"); Host.QuitRequested = true; }

        // From this machine's network interfaces, unless the host has set it.
        public static NetworkReachability internetReachability
        {
            get
            {
                if (Host.Reachability.HasValue) return Host.Reachability.Value;
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }
    }

    // Kept in a file beside the program, so the values last from one run to the next.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }
        public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Host.Log.Add(line);
            Console.WriteLine(line);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped in this stub, while Unity keeps it in the attribute's header
        /// field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public BlockingObjects blockingObjects;
    }
}
