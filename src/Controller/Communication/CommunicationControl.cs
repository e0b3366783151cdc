/*
 * Connects the controller layer to a threaded TCP module that talks to the player. The GUI calls
 * Connect, Disconnect and the playback methods, which become packets sent through the module. The
 * module gets this object as its ICommunicationDelegates and reports back through the four cached
 * delegates, which route to ConnectionResult, SetConnectionState, CommandReceived and
 * SendPacketResult. Those handlers update shared state (the waitForConnect flag, the last state,
 * the last command) and raise ConnectionStateChaged or NewCommandReceived for the view.
 */
using System;
using System.Collections.Generic;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.Model.Communication;

namespace CyreLia.DepthQPlayerController.Controller.Communication
{
    public class CommunicationControl : ICommunicationControl, ICommunicationDelegates
    {
        ICommunicationModule communicationModule;
        private readonly ConnectionResultDelegate connectionResultDelegate;
        private readonly SendPacketResultDelegate sendPacketResultDelegate;
        private readonly ConnectionStateDelegate connectionStateDelegate;
        private readonly CommandReceivedDelegate commandReceivedDelegate;
        private string iP;
        private int port;

        private FromPlayerCommand lastCommand;
        private string[] lastCommandParam;
        private List<FromPlayerCommand> lastCommands;

        private bool waitForConnect;
        private ConnectionState lastState;

        public event EventHandler ConnectionStateChaged;
        public event EventHandler NewCommandReceived; 
        public CommunicationControl(IGUIInvoke guiInvoke)
        {
            // The module is built before the delegate fields are set, so its constructor must not
            // read the delegate properties yet; at that point they are still null.
            this.communicationModule = new ThreadTcpCommunicationModule(guiInvoke, this);
            // Each delegate is created once and kept in a readonly field, so every read of a
            // delegate property returns the same instance.
            this.connectionResultDelegate = this.ConnectionResult;
            this.sendPacketResultDelegate = this.SendPacketResult;
            this.connectionStateDelegate = this.SetConnectionState;
            this.commandReceivedDelegate = this.CommandReceived;
            // The raise sites call these events without a null check. These empty
            // self-subscriptions keep both invocation lists non-empty, so raising an event with no
            // outside subscriber does not throw NullReferenceException.
            this.ConnectionStateChaged += new EventHandler(CommunicationControl_ConnectionStateChaged);
            this.NewCommandReceived += new EventHandler(CommunicationControl_NewCommandReceived);
            this.waitForConnect = false;
            this.lastCommand = FromPlayerCommand.None;
            // Starting with None and an empty array means LastCommand and LastCommandParam have a
            // value before the first command arrives.
            this.lastCommandParam = new string[0];
            this.lastCommands = new List<FromPlayerCommand>();
            this.lastState = ConnectionState.Disconnected;
        }

        private void CommunicationControl_NewCommandReceived(object sender, EventArgs e)
        {
        }

        private void CommunicationControl_ConnectionStateChaged(object sender, EventArgs e)
        {
        }

        #region init, save, load, dispose

        public void Init()
        {
            this.communicationModule.Init();
        }

        public void Dispose()
        {
            this.communicationModule.Dispose();
        }

        #endregion

        #region ICommunicationDelegates Members

        public ConnectionResultDelegate ConnectionResultDelegate
        {
            get { return this.connectionResultDelegate; }
        }

        public SendPacketResultDelegate SendPacketResultDelegate
        {
            get { return this.sendPacketResultDelegate; }
        }

        public ConnectionStateDelegate ConnectionStateDelegate
        {
            get { return this.connectionStateDelegate; }
        }

        public CommandReceivedDelegate CommandReceivedDelegate
        {
            get { return this.commandReceivedDelegate; }
        }
        #endregion

        private void ReceivedCommand(char cmd, char bootloaderCmd, string paramStr)
        {
        }

        /// <summary>
        /// Every connection result raises ConnectionStateChaged. Only the first result after
        /// Connect is acted on, because the flag is cleared before anything else is done.
        /// </summary>
        private void ConnectionResult(bool connected)
        {
            this.ConnectionStateChaged(this, new EventArgs());
            if (this.waitForConnect)
            {
                this.waitForConnect = false;
                // Example: Connect arms the flag, then ConnectionResult(true) clears it and sends
                // GetPlayState. A later ConnectionResult(true) without a new Connect sends
                // nothing.
                if (connected)
                {
                    this.communicationModule.SendPacket(ToPlayerCommand.GetPlayState);
                }
            }
        }

        private void SendPacketResult(bool packetSend)
        {
        }

        /// <summary>
        /// The error message appears only on a change into ConnectionFailure. For example,
        /// Connecting then ConnectionFailure shows it once, and a second ConnectionFailure report
        /// stays silent. ConnectionStateChaged is still raised on every call, even when the state
        /// has not changed.
        /// </summary>
        private void SetConnectionState(ConnectionState state)
        {
            if (state != this.lastState && state == ConnectionState.ConnectionFailure)
            {
                Messanger.ErrorMessage("Impossible to connect to the Player");
            }
            this.lastState = state;
            this.ConnectionStateChaged(this, new EventArgs());
        }

        private void CommandReceived(FromPlayerCommand cmd, string[] param)
        {
            // The command and its parameters are stored before the event is raised, so subscribers
            // reading LastCommand and LastCommandParam see the new values. The array reference is
            // kept as passed.
            this.lastCommand = cmd;
            this.lastCommandParam = param;
            this.NewCommandReceived(this, new EventArgs());
        }
        

        #region ICommunicationControl Members

        public IGUIInvoke GUIInvoke
        {
            set
            {
                this.communicationModule.GUIInvoke = value;
            }
        }

        public ConnectionState ConnectionState
        {
            get
            {
                // Reads the state from the module, not from lastState, which only tracks the
                // previous value for the failure-message check.
                return this.communicationModule.ConnectionState;
            }
        }

        public void Connect(String iP, int port)
        {
            this.iP = iP;
            this.port = port;
            // The flag is set before the module is asked to connect, so that the result of this
            // attempt finds it armed.
            this.waitForConnect = true;
            this.communicationModule.Connect(iP, port); 
        }

        public void Disconnect()
        {
            this.communicationModule.Disconnect();
        }

        public FromPlayerCommand LastCommand
        {
            get { return this.lastCommand; }
        }

        public string[] LastCommandParam
        {
            get { return this.lastCommandParam; }
        }

        #endregion
        #region ICommunicationControl Members

        public void Play()
        {
            this.communicationModule.SendPacket(ToPlayerCommand.Play);
        }

        public void Pause()
        {
            this.communicationModule.SendPacket(ToPlayerCommand.Pause);
        }

        public void Stop()
        {
            this.communicationModule.SendPacket(ToPlayerCommand.Stop);
        }

        public void OpenFile(string fileName)
        {
            this.communicationModule.SendPacket(ToPlayerCommand.OpenFile, fileName);
        }

        public void ToggleFullScreen()
        {
            this.communicationModule.SendPacket(ToPlayerCommand.ToggleFullScreen);
        }

        public void GetMediaPosition()
        {
            this.communicationModule.SendPacket(ToPlayerCommand.GetMediaPosition);
        }

        public void OpenLRFiles(String leftFileName, String rightFileName, String audioSource)
        {
            // The three file names go as packet parameters in this order: left, right, audio
            // source.
            this.communicationModule.SendPacket(ToPlayerCommand.OpenLRFiles, leftFileName, rightFileName, audioSource);
        }
        #endregion
    }
}
