// Stand-in for the engine's media and device classes: textures and audio clips hold their data
// (PNG and WAV read and written for real), WWW makes real HTTP requests (every request goes to this
// machine's stand-in server, set by STANDIN_HTTP, keeping path and query), the one microphone
// records silence, and the Android bridge only logs what the native side was asked.
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D() : this(8, 8) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>The screen is not rendered here, so what is read is blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        /// <summary>
        /// Does nothing here; Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>
        /// Every row is written as zero bytes, so the PNG is an all-black RGB image that only gets
        /// the texture's size right; Unity encodes the texture's actual pixels.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3], 0, 1 + width * 3);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, width); BigEndian(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", raw.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static Texture2D FromPNG(byte[] bytes)
        {
            var t = new Texture2D();
            if (bytes != null && bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                t.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                t.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            }
            return t;
        }

        static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[4]; BigEndian(head, 0, data.Length); s.Write(head, 0, 4);
            var body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, body, 0); data.CopyTo(body, 4);
            s.Write(body, 0, body.Length);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
            BigEndian(head, 0, (int)~crc); s.Write(head, 0, 4);
        }
    }

    public enum AudioType { WAV }

    public class AudioClip : Object
    {
        internal float[] data = new float[0];
        public int channels = 1, frequency = 8000;
        public int samples { get { return data.Length / channels; } }
        public float length { get { return (float)samples / frequency; } }
        public bool GetData(float[] buffer, int offsetSamples)
        {
            Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
            return true;
        }

        internal static AudioClip FromWAV(byte[] wav)
        {
            var clip = new AudioClip();
            for (int at = 12; wav != null && at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
            {
                string id = Encoding.ASCII.GetString(wav, at, 4);
                if (id == "fmt ") { clip.channels = BitConverter.ToInt16(wav, at + 10); clip.frequency = BitConverter.ToInt32(wav, at + 12); }
                if (id != "data") continue;
                int n = Math.Min(BitConverter.ToInt32(wav, at + 4), wav.Length - at - 8) / 2;
                clip.data = new float[n];
                for (int i = 0; i < n; i++) clip.data[i] = BitConverter.ToInt16(wav, at + 8 + i * 2) / 32768f;
                break;
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        /// <summary>
        /// Play and PlayOneShot produce no sound here, unlike Unity.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class Microphone
    {
        static AudioClip recorded;
        static float started;
        static bool recording;

        public static string[] devices { get { return new[] { "Stand-in microphone" }; } }
        public static bool IsRecording(string deviceName) { return recording; }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            // The loop flag and device name are ignored and the clip stays silent; Unity fills it
            // with captured audio and, when looping, wraps the position back to zero.
            recorded = new AudioClip { name = "Microphone", frequency = frequency, data = new float[lengthSec * frequency] };
            started = Time.time;
            recording = true;
            return recorded;
        }

        public static int GetPosition(string deviceName)
        {
            return recording ? Math.Min(recorded.samples, (int)((Time.time - started) * recorded.frequency)) : 0;
        }

        public static void End(string deviceName) { recording = false; }
    }

    public class WWW
    {
        static readonly string server = Environment.GetEnvironmentVariable("STANDIN_HTTP") ?? "http://127.0.0.1:5080";
        static readonly HttpClient client = new HttpClient();
        readonly Task request;
        public string error;
        public byte[] bytes = new byte[0];

        public WWW(string url) : this(url, null) { }
        public WWW(string url, byte[] postData) { request = Fetch(url, postData); }

        async Task Fetch(string url, byte[] postData)
        {
            try
            {
                var to = server.TrimEnd('/') + new Uri(url).PathAndQuery;
                var reply = postData == null ? await client.GetAsync(to) : await client.PostAsync(to, new ByteArrayContent(postData));
                bytes = await reply.Content.ReadAsByteArrayAsync();
                if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e) { error = e.Message; }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return Texture2D.FromPNG(bytes); } }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return AudioClip.FromWAV(bytes); }
    }

    public class AndroidJavaObject
    {
        readonly string name;
        public AndroidJavaObject(string className) { name = className; }
        public void Call(string methodName, params object[] args) { Debug.Log("Android: " + name + "." + methodName + "(" + string.Join(", ", args) + ")"); }
        /// <summary>
        /// Builds a new T from the class and field name rather than reading the Java static field,
        /// so T needs a constructor taking one string.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return (T)Activator.CreateInstance(typeof(T), name + "." + fieldName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
