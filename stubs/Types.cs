// Stand-in for the Unity engine's value types and services (Vector3, Quaternion, Color, Rect,
// Mathf, Random, Time, Debug, Application, Screen, Texture2D, PlayerPrefs, yield instructions):
// the members the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black { get { return new Color(0, 0, 0); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }

        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }

        /// <summary>
        /// NextDouble stays below 1, so max itself is never returned; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time { get { return (float)Engine.clock; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer }

    public static class Application
    {
        /// <summary>Set by Quit; the host's loop reads it. Quit never ends the process itself.</summary>
        public static bool quitRequested;

        /// <summary>
        /// The platform is LinuxPlayer whatever system the process runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static string temporaryCachePath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GameCache")).FullName; }
        }

        public static void Quit() { quitRequested = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1280 by 720 and never changes.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public int width, height;
        byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        /// <summary>The screen is blank: every pixel read from it is black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
                Array.Clear(pixels, (y * width + destX) * 3, Math.Min(width - destX, (int)source.width) * 3);
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                raw.Write(pixels, y * width * 3, width * 3);
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            header.Write(BigEndian(width));
            header.Write(BigEndian(height));
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            data.CopyTo(body, 4);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            png.Write(BigEndian(data.Length));
            png.Write(body);
            png.Write(BigEndian((int)~crc));
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Only integer prefs exist, and they live in memory for this process alone; Unity writes
        /// PlayerPrefs to disk so they last between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static void DeleteAll() { ints.Clear(); }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class WaitUntil
    {
        internal Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    /// <summary>The sound device: writes one line naming each clip it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { Console.WriteLine("[sound] " + clip.name + (loop ? " (loop)" : "")); }

        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("[sound] " + oneShot.name); }
    }
}
