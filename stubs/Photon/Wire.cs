// Stand-in for the Photon client library's wire format: one codec, shared by the PhotonPeer
// stand-in and the server stand-in. A frame is a length, a kind byte and a body; parameter values
// are the types that cross in this protocol (byte, bool, short, int, long, float, string, byte[],
// int[], string[]).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ExitGames.Client.Photon
{
    public enum FrameKind : byte { Hello, Welcome, Request, Response, Event }

    public class Frame
    {
        public FrameKind Kind;
        public byte Code;
        public short ReturnCode;
        public string Text;
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
    }

    public static class Wire
    {
        public static void Write(Stream stream, Frame frame)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body, Encoding.UTF8);
            w.Write((byte)frame.Kind);
            w.Write(frame.Code);
            w.Write(frame.ReturnCode);
            w.Write(frame.Text ?? "");
            w.Write((byte)frame.Parameters.Count);
            foreach (var p in frame.Parameters) { w.Write(p.Key); WriteValue(w, p.Value); }
            var bytes = body.ToArray();
            lock (stream)
            {
                stream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }

        /// <summary>The next frame, or null when the other side has closed.</summary>
        public static Frame Read(Stream stream)
        {
            var head = ReadExactly(stream, 4);
            if (head == null) return null;
            var body = ReadExactly(stream, BitConverter.ToInt32(head, 0));
            if (body == null) return null;
            var r = new BinaryReader(new MemoryStream(body), Encoding.UTF8);
            var frame = new Frame { Kind = (FrameKind)r.ReadByte(), Code = r.ReadByte(), ReturnCode = r.ReadInt16(), Text = r.ReadString() };
            for (int n = r.ReadByte(); n > 0; n--) { byte key = r.ReadByte(); frame.Parameters[key] = ReadValue(r); }
            return frame;
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int at = 0; at < count; )
            {
                int n;
                try { n = stream.Read(buffer, at, count - at); } catch (IOException) { return null; } catch (ObjectDisposedException) { return null; }
                if (n <= 0) return null;
                at += n;
            }
            return buffer;
        }

        static void WriteValue(BinaryWriter w, object v)
        {
            switch (v)
            {
                case null: w.Write('n'); break;
                case byte b: w.Write('b'); w.Write(b); break;
                case bool b: w.Write('o'); w.Write(b); break;
                case short s: w.Write('k'); w.Write(s); break;
                case int i: w.Write('i'); w.Write(i); break;
                case long l: w.Write('l'); w.Write(l); break;
                case float f: w.Write('f'); w.Write(f); break;
                case string s: w.Write('s'); w.Write(s); break;
                case byte[] a: w.Write('x'); w.Write(a.Length); w.Write(a); break;
                case int[] a: w.Write('y'); w.Write(a.Length); foreach (var i in a) w.Write(i); break;
                case string[] a: w.Write('a'); w.Write(a.Length); foreach (var s in a) w.Write(s ?? ""); break;
                // Any other type throws here, unlike Photon's own serialization, which also
                // handles types such as double, Hashtable and object arrays.
                default: throw new ArgumentException("no wire type for " + v.GetType());
            }
        }

        static object ReadValue(BinaryReader r)
        {
            switch (r.ReadChar())
            {
                case 'b': return r.ReadByte();
                case 'o': return r.ReadBoolean();
                case 'k': return r.ReadInt16();
                case 'i': return r.ReadInt32();
                case 'l': return r.ReadInt64();
                case 'f': return r.ReadSingle();
                case 's': return r.ReadString();
                case 'x': return r.ReadBytes(r.ReadInt32());
                case 'y': { var a = new int[r.ReadInt32()]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadInt32(); return a; }
                case 'a': { var a = new string[r.ReadInt32()]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadString(); return a; }
                default: return null;
            }
        }
    }
}
