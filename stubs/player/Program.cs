// Stand-in for the player, which plays nothing: it is for trying the controller on a machine
// without the player. It keeps the player's state, answers the controller's messages from that
// state and from the files it is asked to open, and sends each line typed on its standard input
// as one message. It prints every message it gets and sends. See shared/protocol.md.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CyreLia.DepthQPlayerController.Stubs.Player
{
    class Program
    {
        private const char Stx = '\x02';
        private const char Etx = '\x03';

        private readonly object sync = new object();
        private NetworkStream stream;

        // 0 none, 1 stopped, 2 paused, 3 running; times in 100-nanosecond units.
        private int playState;
        private bool fullScreen;
        private long duration;
        private long position;
        private long runningSince;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 10011;
            new Program().Run(port);
        }

        private void Run(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Stand-in player listening on 127.0.0.1:" + port);
            Thread input = new Thread(this.ReadInput);
            input.IsBackground = true;
            input.Start();

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("Controller connected");
                    lock (this.sync)
                    {
                        this.stream = client.GetStream();
                    }
                    this.Serve(client.GetStream());
                    lock (this.sync)
                    {
                        this.stream = null;
                    }
                    Console.WriteLine("Controller disconnected");
                }
            }
        }

        private void ReadInput()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                this.Send(line);
            }
        }

        private void Serve(NetworkStream client)
        {
            Decoder decoder = Encoding.UTF8.GetDecoder();
            byte[] buffer = new byte[4096];
            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];
            StringBuilder text = null;
            int count;
            try
            {
                while ((count = client.Read(buffer, 0, buffer.Length)) > 0)
                {
                    int charCount = decoder.GetChars(buffer, 0, count, chars, 0);
                    for (int i = 0; i < charCount; ++i)
                    {
                        if (chars[i] == Stx)
                        {
                            text = new StringBuilder();
                        }
                        else if (text != null && chars[i] == Etx)
                        {
                            Console.WriteLine("got:  " + text);
                            lock (this.sync)
                            {
                                this.Answer(text.ToString().Split('|'));
                            }
                            text = null;
                        }
                        else if (text != null)
                        {
                            text.Append(chars[i]);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        private void Answer(string[] message)
        {
            switch (message[0])
            {
                case "GetPlayState":
                    this.Send("PlayState|" + this.playState);
                    break;
                case "OpenFile":
                case "OpenLRFiles":
                    int files = message[0] == "OpenFile" ? 1 : 2;
                    long longest = 0;
                    for (int i = 1; i <= files; ++i)
                    {
                        string file = i < message.Length ? message[i] : string.Empty;
                        if (!File.Exists(file))
                        {
                            this.Send("ErrorMessage|Cannot open the file " + file);
                            return;
                        }
                        longest = Math.Max(longest, new FileInfo(file).Length * 10000);
                    }
                    this.duration = longest;
                    this.position = 0;
                    this.playState = 1;
                    this.Send("PlayingFile|" + string.Join("|", message, 1, files));
                    this.Send("Duration|" + this.duration);
                    this.Send("PlayState|1");
                    break;
                case "Play":
                    if (this.playState == 0)
                    {
                        this.Send("ErrorMessage|No file is open");
                        return;
                    }
                    if (this.position >= this.duration)
                    {
                        this.position = 0;
                    }
                    this.playState = 3;
                    this.runningSince = DateTime.UtcNow.Ticks;
                    this.Send("PlayState|3");
                    break;
                case "Pause":
                    if (this.playState == 3)
                    {
                        this.position = this.Position();
                        this.playState = 2;
                        this.Send("PlayState|2");
                    }
                    break;
                case "Stop":
                    if (this.playState == 3 || this.playState == 2)
                    {
                        this.position = 0;
                        this.playState = 1;
                        this.Send("PlayState|1");
                    }
                    break;
                case "ToggleFullScreen":
                    this.fullScreen = !this.fullScreen;
                    this.Send("FullScreenState|" + (this.fullScreen ? 1 : 0));
                    break;
                case "GetMediaPosition":
                    long now = this.Position();
                    this.Send("MediaPosition|" + now);
                    if (this.playState == 3 && now >= this.duration)
                    {
                        this.position = this.duration;
                        this.playState = 1;
                        this.Send("PlayState|1");
                    }
                    break;
            }
        }

        private long Position()
        {
            if (this.playState != 3)
            {
                return this.position;
            }
            return Math.Min(this.duration, this.position + DateTime.UtcNow.Ticks - this.runningSince);
        }

        private void Send(string text)
        {
            lock (this.sync)
            {
                if (this.stream == null)
                {
                    Console.WriteLine("not sent, no controller: " + text);
                    return;
                }
                byte[] message = Encoding.UTF8.GetBytes(Stx + text + Etx);
                try
                {
                    this.stream.Write(message, 0, message.Length);
                    Console.WriteLine("sent: " + text);
                }
                catch (IOException)
                {
                    Console.WriteLine("not sent: " + text);
                }
            }
        }
    }
}
