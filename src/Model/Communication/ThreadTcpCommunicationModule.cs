using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CyreLia.DepthQPlayerController.Model.Gui;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// TCP connection to the player, kept by one background thread. Connect, Disconnect and
    /// SendPacket only queue a CommunicationCommand; the thread carries the queue out in order and,
    /// between commands, reads what the player sends. Every message is STX, UTF-8 text, ETX, and the
    /// text is the command's name followed by its parameters, each preceded by '|'.
    /// Every result goes through the GUI invoker, so it runs on the window's thread.
    /// </summary>
    public class ThreadTcpCommunicationModule : ICommunicationModule
    {
        private const char Stx = '\x02';
        private const char Etx = '\x03';

        /// <summary>
        /// How long a connect may take, in milliseconds.
        /// </summary>
        private const int ConnectTimeout = 5000;

        /// <summary>
        /// How long the thread waits for data before it looks at the queue again, in microseconds.
        /// </summary>
        private const int ReadPollTime = 50000;

        private readonly ICommunicationDelegates delegates;
        private readonly Queue<ICommunicationCommand> commands = new Queue<ICommunicationCommand>();
        private readonly AutoResetEvent commandQueued = new AutoResetEvent(false);
        private readonly byte[] buffer = new byte[4096];
        private readonly char[] chars;
        private volatile IGUIInvoke guiInvoke;
        private volatile ConnectionState connectionState;
        private volatile bool stopped;
        private Thread thread;
        private TcpClient client;
        private NetworkStream stream;
        private Decoder decoder;
        private ReadedData readedData;

        /// <summary>
        /// The delegates are read from their holder each time they are called, so the holder may
        /// still be setting them up when it creates this module.
        /// </summary>
        public ThreadTcpCommunicationModule(IGUIInvoke guiInvoke, ICommunicationDelegates delegates)
        {
            this.guiInvoke = guiInvoke;
            this.delegates = delegates;
            this.connectionState = ConnectionState.Disconnected;
            this.chars = new char[Encoding.UTF8.GetMaxCharCount(this.buffer.Length)];
        }

        #region init, dispose

        public void Init()
        {
            this.thread = new Thread(this.Run);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        /// <summary>
        /// Stops the thread and closes the socket. The thread is not waited for: it may itself be
        /// waiting in Invoke for the GUI thread that calls this.
        /// </summary>
        public void Dispose()
        {
            this.stopped = true;
            this.commandQueued.Set();
            TcpClient openClient = this.client;
            if (openClient != null)
            {
                openClient.Close();
            }
        }

        #endregion

        #region ICommunicationModule Members

        public IGUIInvoke GUIInvoke
        {
            set { this.guiInvoke = value; }
        }

        public ConnectionState ConnectionState
        {
            get { return this.connectionState; }
        }

        public void Connect(string iP, int port)
        {
            this.Enqueue(new CommunicationCommand(CommunicationCommandType.Connect, iP, port, default(ToPlayerCommand)));
        }

        public void Disconnect()
        {
            this.Enqueue(new CommunicationCommand(CommunicationCommandType.Disconnect, null, 0, default(ToPlayerCommand)));
        }

        public void SendPacket(ToPlayerCommand command, params string[] param)
        {
            this.Enqueue(new CommunicationCommand(CommunicationCommandType.SendPacket, null, 0, command, param));
        }

        #endregion

        #region thread

        private void Enqueue(ICommunicationCommand command)
        {
            lock (this.commands)
            {
                this.commands.Enqueue(command);
            }
            this.commandQueued.Set();
        }

        private void Run()
        {
            while (!this.stopped)
            {
                ICommunicationCommand command = null;
                lock (this.commands)
                {
                    if (this.commands.Count > 0)
                    {
                        command = this.commands.Dequeue();
                    }
                }

                if (command != null)
                {
                    this.Execute(command);
                }
                else if (this.client != null)
                {
                    this.Read();
                }
                else
                {
                    this.commandQueued.WaitOne(ReadPollTime / 1000);
                }
            }
            this.Close();
        }

        private void Execute(ICommunicationCommand command)
        {
            switch (command.CommandType)
            {
                case CommunicationCommandType.Connect:
                    this.Open(command.IP, command.Port);
                    break;
                case CommunicationCommandType.Disconnect:
                    this.Close();
                    this.SetState(ConnectionState.Disconnected);
                    break;
                case CommunicationCommandType.SendPacket:
                    this.Report(this.delegates.SendPacketResultDelegate, this.Write(command.PlayerCommand, command.Param));
                    break;
            }
        }

        private void Open(string iP, int port)
        {
            this.Close();
            this.SetState(ConnectionState.Connecting);

            TcpClient newClient = new TcpClient();
            bool connected = false;
            try
            {
                IAsyncResult result = newClient.BeginConnect(iP, port, null, null);
                if (result.AsyncWaitHandle.WaitOne(ConnectTimeout))
                {
                    newClient.EndConnect(result);
                    connected = true;
                }
            }
            catch
            {
                // A bad address, a port out of range or a refused connection all fail the connect.
            }

            if (!connected)
            {
                newClient.Close();
                this.SetState(ConnectionState.ConnectionFailure);
                this.Report(this.delegates.ConnectionResultDelegate, false);
                return;
            }

            this.client = newClient;
            this.stream = newClient.GetStream();
            this.decoder = Encoding.UTF8.GetDecoder();
            this.readedData.ReadPhase = ReadPhase.WaitForStx;
            this.readedData.MsgText = string.Empty;
            this.SetState(ConnectionState.Connected);
            this.Report(this.delegates.ConnectionResultDelegate, true);
        }

        private void Close()
        {
            if (this.client != null)
            {
                this.client.Close();
                this.client = null;
                this.stream = null;
            }
        }

        /// <summary>
        /// Writes one message; a failed write ends the connection as ConnectionFailure.
        /// </summary>
        private bool Write(ToPlayerCommand command, string[] param)
        {
            if (this.client == null)
            {
                return false;
            }

            StringBuilder text = new StringBuilder();
            text.Append(Stx).Append(command.ToString());
            foreach (string p in param)
            {
                text.Append('|').Append(p);
            }
            text.Append(Etx);

            byte[] message = Encoding.UTF8.GetBytes(text.ToString());
            try
            {
                this.stream.Write(message, 0, message.Length);
                return true;
            }
            catch
            {
                this.Close();
                this.SetState(ConnectionState.ConnectionFailure);
                return false;
            }
        }

        /// <summary>
        /// Waits a little for data and reads what came. Nothing to read means the player closed its
        /// end.
        /// </summary>
        private void Read()
        {
            int count;
            try
            {
                if (!this.client.Client.Poll(ReadPollTime, SelectMode.SelectRead))
                {
                    return;
                }
                count = this.stream.Read(this.buffer, 0, this.buffer.Length);
            }
            catch
            {
                count = 0;
            }

            if (count == 0)
            {
                this.Close();
                this.SetState(ConnectionState.Disconnected);
                return;
            }

            // The decoder keeps a character split between two reads until its last byte comes.
            int charCount = this.decoder.GetChars(this.buffer, 0, count, this.chars, 0);
            for (int i = 0; i < charCount; ++i)
            {
                this.ReadChar(this.chars[i]);
            }
        }

        /// <summary>
        /// Characters before an STX are skipped; an STX inside a message starts the message again.
        /// </summary>
        private void ReadChar(char c)
        {
            if (c == Stx)
            {
                this.readedData.ReadPhase = ReadPhase.ReadMessage;
                this.readedData.MsgText = string.Empty;
            }
            else if (this.readedData.ReadPhase == ReadPhase.ReadMessage)
            {
                if (c == Etx)
                {
                    this.readedData.ReadPhase = ReadPhase.WaitForStx;
                    this.ReceiveMessage(this.readedData.MsgText);
                }
                else
                {
                    this.readedData.MsgText += c;
                }
            }
        }

        /// <summary>
        /// The first field names the command, the rest are its parameters. A name that is not a
        /// FromPlayerCommand is dropped.
        /// </summary>
        private void ReceiveMessage(string text)
        {
            string[] fields = text.Split('|');
            if (!Enum.IsDefined(typeof(FromPlayerCommand), fields[0]))
            {
                return;
            }

            FromPlayerCommand command = (FromPlayerCommand)Enum.Parse(typeof(FromPlayerCommand), fields[0]);
            string[] param = new string[fields.Length - 1];
            Array.Copy(fields, 1, param, 0, param.Length);
            this.Report(this.delegates.CommandReceivedDelegate, command, param);
        }

        private void SetState(ConnectionState state)
        {
            this.connectionState = state;
            this.Report(this.delegates.ConnectionStateDelegate, state);
        }

        /// <summary>
        /// Calls back on the GUI thread. Nothing is reported once disposed, and a call that fails
        /// because the window is gone is dropped.
        /// </summary>
        private void Report(Delegate callback, params object[] args)
        {
            if (this.stopped)
            {
                return;
            }

            try
            {
                this.guiInvoke.Invoke(callback, args);
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion
    }
}
