// Stand-in for the Photon client library (ExitGames.Client.Photon): a peer over TCP to the server
// stand-in. Every address's host is replaced by STANDIN_HOST (this machine), keeping the port.
// Replies, events and status changes reach the listener only inside Service(), on its caller's
// thread. A connection that cannot be made is reported no sooner than a second after Connect, as a
// timeout would be.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ExitGames.Client.Photon
{
    public enum ConnectionProtocol : byte { Udp, Tcp }

    public enum DebugLevel : byte { OFF, ERROR, WARNING, INFO, ALL }

    public enum StatusCode
    {
        Connect = 1024,
        Disconnect = 1025,
        ExceptionOnConnect = 1026,
        DisconnectByServer = 1027
    }

    public interface IPhotonPeerListener
    {
        void DebugReturn(DebugLevel level, string message);
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
        void OnEvent(EventData eventData);
    }

    public class OperationResponse
    {
        public byte OperationCode;
        public short ReturnCode;
        public string DebugMessage;
        public Dictionary<byte, object> Parameters;
    }

    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters;
    }

    public class PhotonPeer
    {
        static readonly string host = Environment.GetEnvironmentVariable("STANDIN_HOST") ?? "127.0.0.1";
        readonly IPhotonPeerListener listener;
        readonly ConcurrentQueue<KeyValuePair<int, Action>> incoming = new ConcurrentQueue<KeyValuePair<int, Action>>();
        TcpClient client;
        NetworkStream stream;
        int generation;

        /// <summary>
        /// protocolType is ignored and this stub always uses TCP, unlike Photon, whose peer uses
        /// UDP when that protocol is chosen.
        /// </summary>
        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType)
        {
            this.listener = listener;
        }

        public bool Connect(string serverAddress, string applicationName)
        {
            if (client != null) return false;
            int port = int.Parse(serverAddress.Substring(serverAddress.LastIndexOf(':') + 1));
            var tcp = client = new TcpClient();
            int gen = ++generation;
            Task.Run(() => Receive(tcp, gen, port, applicationName));
            return true;
        }

        async Task Receive(TcpClient tcp, int gen, int port, string applicationName)
        {
            var started = DateTime.UtcNow;
            NetworkStream s;
            try
            {
                await tcp.ConnectAsync(host, port);
                s = tcp.GetStream();
                Wire.Write(s, new Frame { Kind = FrameKind.Hello, Text = applicationName });
                var welcome = Wire.Read(s);
                if (welcome == null || welcome.Kind != FrameKind.Welcome) throw new SocketException();
            }
            catch (Exception)
            {
                var left = TimeSpan.FromSeconds(1) - (DateTime.UtcNow - started);
                if (left > TimeSpan.Zero) await Task.Delay(left);
                Post(gen, () => { Close(); listener.OnStatusChanged(StatusCode.ExceptionOnConnect); });
                return;
            }
            Post(gen, () => { stream = s; listener.OnStatusChanged(StatusCode.Connect); });
            for (Frame read; (read = Wire.Read(s)) != null; )
            {
                var f = read;
                if (f.Kind == FrameKind.Response)
                    Post(gen, () => listener.OnOperationResponse(new OperationResponse { OperationCode = f.Code, ReturnCode = f.ReturnCode, DebugMessage = f.Text, Parameters = f.Parameters }));
                if (f.Kind == FrameKind.Event)
                    Post(gen, () => listener.OnEvent(new EventData { Code = f.Code, Parameters = f.Parameters }));
            }
            Post(gen, () => { Close(); listener.OnStatusChanged(StatusCode.DisconnectByServer); });
        }

        void Post(int gen, Action action) { incoming.Enqueue(new KeyValuePair<int, Action>(gen, action)); }

        void Close()
        {
            generation++;
            if (client != null) client.Close();
            client = null;
            stream = null;
        }

        public void Disconnect()
        {
            if (client == null) return;
            Close();
            Post(generation, () => listener.OnStatusChanged(StatusCode.Disconnect));
        }

        public void Service()
        {
            while (incoming.TryDequeue(out var item))
                if (item.Key == generation) item.Value();
        }

        /// <summary>
        /// sendReliable is ignored and every request goes over TCP, unlike Photon, which can send
        /// an operation unreliably over UDP when it is false.
        /// </summary>
        public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
        {
            if (stream == null) return false;
            try { Wire.Write(stream, new Frame { Kind = FrameKind.Request, Code = customOpCode, Parameters = customOpParameters }); }
            catch (Exception) { return false; }
            return true;
        }
    }
}
