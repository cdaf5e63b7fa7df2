// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, AOT): the values, components and
// services that the game's scripts call. Unity is not here: nothing is drawn or played; a camera
// fills its target with its background colour, a sound is written to the log.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public static Vector2 zero { get { return new Vector2(); } }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color32(Color c)
        {
            return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
        }

        private static byte Byte(float f)
        {
            return (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>An int from min (included) to max (left out).</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public enum LogType
    {
        Error,
        Warning,
        Log
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }

        private static void Write(object message, LogType type)
        {
            Console.WriteLine((type == LogType.Log ? "" : type + ": ") + message);
            Application.Logged(message.ToString(), type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every line written through Debug.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>A writable folder that lasts between runs.</summary>
        public static string persistentDataPath
        {
            // Unity gives a folder for each application, chosen by the platform; this stub uses a
            // folder named persistent under the system temp path, created on each read, so every
            // run of the tests shares it.
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistent")).FullName; }
        }

        /// <summary>The StreamingAssets folder shipped beside the game's assemblies.</summary>
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static void Quit()
        {
            // Unity ends the player here, and does nothing in the editor; this stub only writes a
            // log line and keeps running.
            Debug.Log("Application.Quit");
        }

        internal static void Logged(string message, LogType type)
        {
            // Unity hands listeners a stack trace; this stub always passes an empty string.
            if (logMessageReceived != null) logMessageReceived(message, string.Empty, type);
        }
    }

    /// <summary>Kept in memory for the run of the program.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        /// <summary>Whether the main camera sees it, as the frame loop last found.</summary>
        public bool isVisible { get; internal set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
    }

    /// <summary>Plays its one clip of `length` seconds of game time.</summary>
    public class Animation : Behaviour
    {
        public float length = 1;
        private double end = -1;

        public bool isPlaying { get { return Engine.now < end; } }

        public void Play()
        {
            end = Engine.now + length;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;

        /// <summary>Nothing is drawn.</summary>
        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>No sound device: what it plays is written to the log.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Debug.Log("AudioSource plays " + clip.name + (loop ? " (loop)" : ""));
        }
    }

    /// <summary>An orthographic camera; Render fills its target with the background colour.</summary>
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 3.2f;
        /// <summary>
        /// Fixed at 1136 by 640 in this stub; Unity works the aspect out from the screen or the
        /// target texture unless a script sets it.
        /// </summary>
        public float aspect = 1136f / 640f;
        public RenderTexture targetTexture;

        public void Render()
        {
            Array.Fill(targetTexture.pixels, (Color32)backgroundColor);
        }
    }

    public class RenderTexture : Object
    {
        public static RenderTexture active;

        internal readonly Color32[] pixels;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public int width { get; private set; }
        public int height { get; private set; }
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32
    }

    /// <summary>Pixels row by row from the bottom, as in Unity.</summary>
    public class Texture2D : Object
    {
        private Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        /// <summary>
        /// The format and mipChain arguments are ignored in this stub, so even RGB24 keeps four
        /// channels and EncodeToPNG writes alpha; Unity honours the format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        public int width { get; private set; }
        public int height { get; private set; }

        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
        public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }

        /// <summary>
        /// Unity uploads the pixels to the GPU here; this stub holds them only in memory, so it
        /// does nothing.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>Copies the source rect of RenderTexture.active to (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active render texture, Unity reads from the screen; this stub throws
            // instead.
            RenderTexture rt = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                Array.Copy(rt.pixels, ((int)source.y + y) * rt.width + (int)source.x, pixels, (destY + y) * width + destX, (int)source.width);
            }
        }

        /// <summary>An RGBA PNG, top row first.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream data = new MemoryStream();
            using (ZLibStream z = new ZLibStream(data, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + width * 4];
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = pixels[y * width + x];
                        row[1 + x * 4] = c.r;
                        row[2 + x * 4] = c.g;
                        row[3 + x * 4] = c.b;
                        row[4 + x * 4] = c.a;
                    }
                    z.Write(row);
                }
            }
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 6;
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            byte[] number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot is ignored in this stub; Unity keeps it on the sprite.
            return new Sprite { texture = texture, rect = rect };
        }
    }
}

namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text = string.Empty;

        /// <summary>Wired in the inspector: what runs when editing ends, with the text.</summary>
        public readonly List<Action<string>> onEndEdit = new List<Action<string>>();
    }
}

namespace AOT
{
    /// <summary>Marks a static method that native code calls back.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
