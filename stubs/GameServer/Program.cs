// Stand-in for the game server: speaks the client's socket protocol on 127.0.0.1 and answers from a script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using InterMsg;

namespace GameServer
{
    /// <summary>
    /// Framing of one packet on the wire, both ways: a 4-byte header, then the scrambled body.
    /// The client's InterClient.SendMsg makes what Unscramble undoes; AFSocket.QueueRev undoes what
    /// Scramble makes.
    /// </summary>
    public static class Wire
    {
        public const int Separator = 771;
        public const int MaxFrame = 32767;

        static readonly uint[] WordKey = { 969778920, 3903440445, 2822358765, 1856227545 };

        static int TailKey(int i)
        {
            if (i % 3 == 0) return 168;
            if (i % 3 == 1) return 62;
            return 115;
        }

        /// <summary>
        /// The header holds len (body + 4) in the low half and ~len in the high half, xored with
        /// 0xC5F8B67F, sent as byte 3, byte 0, byte 1, byte 2.
        /// </summary>
        public static byte[] Header(int len)
        {
            uint ss = (uint)(len & 0xffff) | ((uint)(~len & 0xffff) << 16);
            ss ^= 0xC5F8B67F;
            return new byte[] { (byte)(ss >> 24), (byte)ss, (byte)(ss >> 8), (byte)(ss >> 16) };
        }

        /// <summary>
        /// Returns the frame length (header included) or -1 when the check half does not match.
        /// </summary>
        public static int ReadHeader(byte[] b, int off)
        {
            uint tmp = (uint)(b[off + 1] | b[off + 2] << 8 | b[off + 3] << 16 | b[off] << 24);
            tmp ^= 0xC5F8B67F;
            int length = (int)(tmp & 0xffff);
            int check = (int)(tmp >> 16);
            if (check != (~length & 0xffff) || length < 4)
                return -1;
            return length;
        }

        /// <summary>
        /// Undoes SendMsg: it wrote the 4-byte words last to first, word m xored with WordKey[m % 4].
        /// </summary>
        public static byte[] Unscramble(byte[] body)
        {
            int n = body.Length, w = n / 4;
            byte[] o = new byte[n];
            for (int j = 0; j < w; j++)
            {
                int m = w - 1 - j;
                uint v = BitConverter.ToUInt32(body, j * 4) ^ WordKey[m % 4];
                BitConverter.GetBytes(v).CopyTo(o, m * 4);
            }
            Tail(body, o);
            return o;
        }

        /// <summary>
        /// Makes a body that AFSocket turns back into msg: it reads the words last to first and xors
        /// the word at position j with WordKey[j % 4].
        /// </summary>
        public static byte[] Scramble(byte[] msg)
        {
            int n = msg.Length, w = n / 4;
            byte[] o = new byte[n];
            for (int j = 0; j < w; j++)
            {
                int m = w - 1 - j;
                uint v = BitConverter.ToUInt32(msg, m * 4) ^ WordKey[j % 4];
                BitConverter.GetBytes(v).CopyTo(o, j * 4);
            }
            Tail(msg, o);
            return o;
        }

        /// <summary>
        /// The last n % 4 bytes keep their places; the byte i from the end is xored with TailKey(i).
        /// The same both ways.
        /// </summary>
        static void Tail(byte[] src, byte[] dst)
        {
            int n = src.Length;
            for (int i = n % 4; i > 0; i--)
                dst[n - i] = (byte)(src[n - i] ^ TailKey(i));
        }

        public static byte[] Frame(byte[] msg)
        {
            byte[] f = new byte[msg.Length + 4];
            Header(f.Length).CopyTo(f, 0);
            Scramble(msg).CopyTo(f, 4);
            return f;
        }
    }

    public class Program
    {
        static readonly object logLock = new object();
        static Script script;
        static Names names;

        public static void Log(string line)
        {
            lock (logLock)
            {
                Console.WriteLine(line);
                Console.Out.Flush();
            }
        }

        public static int Main(string[] args)
        {
            // "--gift <gift-script>" also starts the gift-code web service (GiftServer) in the folder
            // of the setting "server".
            List<string> rest = new List<string>(args);
            int giftAt = rest.IndexOf("--gift");
            string giftFile = giftAt >= 0 && giftAt + 1 < rest.Count ? rest[giftAt + 1] : null;
            if (giftAt >= 0)
                rest.RemoveRange(giftAt, giftFile == null ? 1 : 2);
            args = rest.ToArray();
            if (args.Length < 2 || (giftAt >= 0 && giftFile == null))
            {
                Console.Error.WriteLine("usage: GameServer <port> <script-file> [seconds] [--gift <gift-script>]");
                return 2;
            }
            names = new Names();
            GiftServer gift = null;
            string giftAddress = null;
            try
            {
                script = Script.Load(args[1], names);
                if (giftFile != null)
                {
                    gift = new GiftServer(File.ReadAllText(giftFile));
                    string server = (string)config.Settings["server"];
                    giftAddress = server.Substring(0, server.LastIndexOf('/') + 1);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Log("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            if (gift != null)
            {
                gift.Start(giftAddress);
                Log("gift service on " + giftAddress + "gift");
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            if (args.Length > 2)
            {
                // With a time limit stdin is ignored, so the server can run in the background.
                int seconds = int.Parse(args[2]);
                new Timer(_ => stop.Set(), null, seconds * 1000, Timeout.Infinite);
            }
            else
            {
                Thread input = new Thread(() =>
                {
                    string line;
                    while ((line = Console.In.ReadLine()) != null && line.Trim() != "quit") { }
                    stop.Set();
                });
                input.IsBackground = true;
                input.Start();
            }

            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient c = listener.AcceptTcpClient();
                        Thread t = new Thread(() => Serve(c));
                        t.IsBackground = true;
                        t.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            accept.IsBackground = true;
            accept.Start();

            stop.WaitOne();
            listener.Stop();
            Log("stopped");
            return 0;
        }

        static void Serve(TcpClient client)
        {
            Log("client connected");
            try
            {
                NetworkStream ns = client.GetStream();
                Answer(ns, script.Find(Script.Connect));
                List<byte> pending = new List<byte>();
                byte[] chunk = new byte[4096];
                int n;
                while ((n = ns.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < n; i++) pending.Add(chunk[i]);
                    while (pending.Count >= 4)
                    {
                        byte[] head = pending.GetRange(0, 4).ToArray();
                        int len = Wire.ReadHeader(head, 0);
                        if (len < 0)
                        {
                            Log("bad header " + Convert.ToHexString(head) + ", closing");
                            client.Close();
                            return;
                        }
                        if (pending.Count < len)
                            break;
                        byte[] msg = Wire.Unscramble(pending.GetRange(4, len - 4).ToArray());
                        pending.RemoveRange(0, len);
                        Receive(ns, msg);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            Log("client disconnected");
            client.Close();
        }

        static void Receive(NetworkStream ns, byte[] msg)
        {
            ByteArray ba = new ByteArray(msg);
            int cmd = ba.readShort();
            Script.Rule rule = script.Find(cmd);
            string line = "recv " + names.Request(cmd) + "(" + cmd + ")";
            if (rule != null)
            {
                foreach (string type in rule.Fields)
                    line += " " + Script.ReadField(ba, type);
            }
            if (ba.rpos < ba.wpos)
            {
                byte[] rest;
                ba.readBytes(out rest, ba.wpos - ba.rpos);
                line += (rule != null && rule.Fields.Count > 0 ? " rest:" : " bytes:") + Convert.ToHexString(rest);
            }
            Log(line);
            Answer(ns, rule);
        }

        /// <summary>
        /// Each packet of the rule is one frame whose messages are joined by the short 771, as
        /// InterClient.Update splits them; all frames go out in one write.
        /// </summary>
        static void Answer(NetworkStream ns, Script.Rule rule)
        {
            if (rule == null)
                return;
            MemoryStream all = new MemoryStream();
            foreach (List<Script.Msg> packet in rule.Packets)
            {
                if (packet.Count == 0)
                    continue;
                ByteArray ba = new ByteArray();
                for (int i = 0; i < packet.Count; i++)
                {
                    if (i > 0)
                        ba.writeShort(Wire.Separator);
                    Script.Msg m = packet[i];
                    m.Write(ba);
                    Log("send " + names.Reply(m.Cmd) + "(" + m.Cmd + ")" + m.Text());
                }
                byte[] body = new byte[ba.wpos];
                Array.Copy(ba.bytes, body, ba.wpos);
                if (body.Length + 4 > Wire.MaxFrame)
                    Log("warning: frame of " + (body.Length + 4) + " bytes is longer than the client's 16-bit length");
                byte[] f = Wire.Frame(body);
                all.Write(f, 0, f.Length);
            }
            byte[] bytes = all.ToArray();
            if (bytes.Length > 0)
                ns.Write(bytes, 0, bytes.Length);
        }
    }
}
