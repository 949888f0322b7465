/*
 * Records microphone voice, encodes it as 16-bit PCM WAV, uploads it and announces the upload
 * reply to the table through Core.joy1; other players' clips are downloaded by name, played on
 * Core.core's AudioSource and shown for their seat. StartRecord must come before EndRecord, and
 * the first microphone device is used throughout.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class Record : MonoBehaviour
{
    AudioClip clip;

    public void StartRecord()
    {
        // Non-looping 60-second clip at 8000 Hz, so recording stops by itself when full.
        clip = Microphone.Start(Microphone.devices[0], false, 60, 8000);
    }

    public void Stop()
    {
        Microphone.End(Microphone.devices[0]);
    }

    // 上传录音，再发给桌上的人
    public void EndRecord()
    {
        // Read before Stop so it holds how many samples per channel were captured.
        int length = Microphone.GetPosition(Microphone.devices[0]);
        Stop();
        float[] samples = new float[length * clip.channels];
        clip.GetData(samples, 0);
        StartCoroutine(Upload(Wav(samples, clip.channels, clip.frequency)));
    }

    IEnumerator Upload(byte[] wav)
    {
        WWW www = new WWW(Core.core.VoiceUpload, wav);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Core.joy1.SendInteraction(12, www.text, gameObject, "Send");
        }
    }

    static byte[] Wav(float[] samples, int channels, int frequency)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
        // The RIFF size is 36 header bytes plus the data; e.g. 8000 mono samples give 16000 data
        // bytes and 16036 here.
        writer.Write(36 + samples.Length * 2);
        writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
        writer.Write(16);
        writer.Write((short)1);
        writer.Write((short)channels);
        writer.Write(frequency);
        writer.Write(frequency * channels * 2);
        writer.Write((short)(channels * 2));
        writer.Write((short)16);
        writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
        writer.Write(samples.Length * 2);
        for (int i = 0; i < samples.Length; i++)
        {
            // Clamped to the range from -1 to 1 and scaled, so 1.0 becomes 32767 and -1.0 becomes
            // -32767.
            writer.Write((short)(Mathf.Clamp(samples[i], -1f, 1f) * 32767));
        }
        return stream.ToArray();
    }

    // 下载别人的录音，播放并显示气泡
    public static void DownLoad(string name, int seat)
    {
        Core.core.GetComponent<Record>().StartCoroutine(Play(name, seat));
    }

    static IEnumerator Play(string name, int seat)
    {
        WWW www = new WWW(Core.core.VoiceDownload + name);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            AudioClip voice = www.GetAudioClip(false, false, AudioType.WAV);
            Core.core.GetComponent<AudioSource>().PlayOneShot(voice);
            FPFPlayers.instance.GetRecordVoice(seat, voice.length);
        }
    }
}
