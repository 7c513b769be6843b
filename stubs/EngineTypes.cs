// Stand-in for the rest of the Unity engine API the scripts call (math, time, input, logging,
// PlayerPrefs, Resources, audio, Application): a plain stand-in that lets the scripts run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        /// <summary>Moves at most maxDistanceDelta towards target, landing exactly on it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 delta = target - current;
            float distance = (float)Math.Sqrt(delta.x * delta.x + delta.y * delta.y + delta.z * delta.z);
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return current + delta * (maxDistanceDelta / distance);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public enum TextAnchor { UpperCenter }

    public enum KeyCode { B, H, K, L, M, N, O, P, X, Escape, LeftShift, RightShift, F1, F2, F3, F4, F5, F6 }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }
    }

    /// <summary>Game time: each frame is a fixed step of 1/30 s.</summary>
    public static class Time
    {
        /// <summary>
        /// Unity measures this from each frame's real length, but here it never varies, so a wait
        /// of 1 s in the tests is exactly 30 frames.
        /// </summary>
        public static float deltaTime
        {
            get { return 1f / 30f; }
        }

        public static float time { get; internal set; }
    }

    public static class Input
    {
        /// <summary>True in the frame for which the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return PlayerLoop.keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            PlayerLoop.Output("log: " + message);
        }

        public static void LogWarning(object message)
        {
            PlayerLoop.Output("warning: " + message);
        }

        public static void LogError(object message)
        {
            PlayerLoop.Output("error: " + message);
        }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Does nothing in this stub, so values live only in memory for the run; Unity's Save
        /// writes them to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string name, string text)
        {
            this.name = name;
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class Resources
    {
        /// <summary>The file path.txt (a TextAsset) or path.wav (an AudioClip) under the Resources
        /// folder beside the program; null when there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset(Path.GetFileName(file), File.ReadAllText(file + ".txt"));
            }
            if (File.Exists(file + ".wav"))
            {
                return new AudioClip(Path.GetFileName(file));
            }
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            PlayerLoop.Output("music: play");
        }

        public void Stop()
        {
            PlayerLoop.Output("music: stop");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            PlayerLoop.Output("sound: " + clip.name);
        }

        /// <summary>
        /// The volume is dropped here, and both overloads ignore the position; Unity plays the clip
        /// at that point and at that volume.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            PlayClipAtPoint(clip, position);
        }
    }

    public static class Application
    {
        /// <summary>The level loads at the end of this frame.</summary>
        public static void LoadLevel(string name)
        {
            PlayerLoop.LoadAtFrameEnd(name);
        }

        public static void LoadLevel(int index)
        {
            PlayerLoop.LoadAtFrameEnd(PlayerLoop.BuildScenes[index]);
        }

        public static void OpenURL(string url)
        {
            PlayerLoop.Output("open: " + url);
        }

        public static void Quit()
        {
            PlayerLoop.Broadcast("OnApplicationQuit", null);
            PlayerLoop.Output("quit");
            PlayerLoop.HasQuit = true;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This stub gives the host machine's name, while Unity reports the device's hardware
        /// model.
        /// </summary>
        public static string deviceModel
        {
            get { return Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    public class WWW
    {
        /// <summary>URL-encodes the text, a space as "+".</summary>
        public static string EscapeURL(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public float clickTime;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
