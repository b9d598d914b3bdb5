// Stand-in for the rest of the Unity engine that the project calls: values, time, input, the
// screen, logging, PlayerPrefs, Resources (read from the Resources folder), WWW (a real fetch),
// sprites, the camera, Animator clips with their end events, and sound (logged, not played).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    // Every frame is 1/60 s, so runs repeat exactly.
    public static class Time
    {
        public static float time => Engine.time;
        public static float deltaTime => 1f / 60;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 640 by 960 here, while Unity reports the real screen or window size.
        /// </summary>
        public static int width => 640;
        public static int height => 960;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        /// <summary>
        /// True on every frame the key is in Engine.keys, the same as GetKey; Unity gives true only
        /// on the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue) => Engine.prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Engine.prefs[key] = value;
    }

    // The stand-in plays the device, so isEditor is false.
    public static class Application
    {
        public static bool isEditor => false;
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName;
        // A blank file, written at the end of the frame.
        public static void CaptureScreenshot(string filename) => Engine.screenshots.Add(filename);
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject)) return Engine.prefabs.TryGetValue(path, out var prefab) ? prefab : null;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
            if (type == typeof(TextAsset))
                foreach (var ext in new[] { ".xml", ".txt" })
                    if (File.Exists(file + ext))
                    {
                        Debug.Log("Resources: read " + path + ext);
                        return new TextAsset { name = name, bytes = File.ReadAllBytes(file + ext) };
                    }
            if (type == typeof(Texture2D) && File.Exists(file + ".png"))
            {
                var png = File.ReadAllBytes(file + ".png");
                return new Texture2D { name = name, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
            }
            if (type == typeof(AudioClip) && File.Exists(file + ".wav")) return new AudioClip { name = name };
            return null;
        }

        /// <summary>
        /// Does nothing here; in Unity it unloads assets that nothing references and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
        public string text => Encoding.UTF8.GetString(bytes);
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        /// <summary>
        /// The pivot and pixelsPerUnit arguments are ignored here, unlike Unity, which keeps them
        /// on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first Camera component on any live object, whatever its tag or enabled flag;
        /// Unity returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Live().Select(g => g.GetComponent("Camera") as Camera).FirstOrDefault(c => c != null);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    // Fetched when made (http:// or file://); done from the next frame on.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly int frame = Engine.frame;
        public string text, error;
        public bool isDone => Engine.frame > frame;

        public WWW(string url)
        {
            try
            {
                text = url.StartsWith("file://") ? File.ReadAllText(new Uri(url).LocalPath) : client.GetStringAsync(url).Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }

    // Plays the clips that the scene's animation files would hold; a clip's end event is sent
    // upwards from the Animator's object, as long as that object is active.
    public class Animator : Behaviour
    {
        Dictionary<string, (float length, string endEvent)> clips = new Dictionary<string, (float, string)>();
        string playing;
        float elapsed;
        public float speed = 1;

        /// <summary>Stand-in only: what the animation file holds.</summary>
        public void AddClip(string clip, float length, string endEvent) => clips[clip] = (length, endEvent);

        /// <summary>
        /// layer is ignored here, unlike Unity, where it picks the Animator layer to play on.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Debug.Log(name + ": plays " + stateName);
            playing = stateName;
            elapsed = normalizedTime * clips[stateName].length;
        }

        void Update()
        {
            if (playing == null) return;
            elapsed += Time.deltaTime * speed;
            var clip = clips[playing];
            if (elapsed < clip.length) return;
            playing = null;
            Debug.Log(name + ": " + clip.endEvent);
            SendMessageUpwards(clip.endEvent);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() => Debug.Log("sound: " + clip?.name + (loop ? " (loop)" : ""));
        public void PlayOneShot(AudioClip oneShot) => Debug.Log("sound: " + oneShot?.name);
    }
}
