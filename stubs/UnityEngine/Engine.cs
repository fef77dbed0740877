// Stand-in for the Unity engine, written for these scripts: time, screen, level loading, logging,
// the immediate-mode GUI (buttons answer the host's tap) and the 2D physics queries.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public static class Application
    {
        static string dataPath;

        public static string loadedLevelName { get; internal set; }

        /// <summary>A folder that exists: by default under the user's home; the host may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity3d", "scripts");
                Directory.CreateDirectory(path);
                return path;
            }
            set { dataPath = value; }
        }

        /// <summary>Takes effect at the end of the frame: every object not kept is destroyed.</summary>
        public static void LoadLevel(string name) { Player.levelToLoad = name; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Console.WriteLine("Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void Break() { Console.WriteLine("Debug.Break: the game paused"); }
    }

    public static class GUI
    {
        internal static Vector2? tap;
        public static GUISkin skin;

        /// <summary>True for the first button whose rectangle holds this frame's tap.</summary>
        public static bool Button(Rect position, string text)
        {
            if (tap == null || !position.Contains(tap.Value)) return false;
            tap = null;
            return true;
        }
        public static void Box(Rect position, Texture image, GUIStyle style) { }
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
    }

    public static class Physics2D
    {
        static readonly HashSet<int> ignored = new HashSet<int>();

        public static void IgnoreLayerCollision(int layer1, int layer2) { ignored.Add(layer1 * 32 + layer2); }

        /// <summary>The enabled collider of a live, active object in the mask within radius of point.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (GameObject go in Player.objects)
            {
                Collider2D c = go.GetComponent<Collider2D>();
                if (go.alive && go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0 && c != null && c.enabled
                    && ((Vector2)go.transform.position - point).magnitude <= radius)
                    return c;
            }
            return null;
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
