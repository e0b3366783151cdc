/*
 * Commands go to the player and two events come back from it. NewCommandReceived is a plain
 * EventHandler and carries no message, so the received message's name and parameters are exposed
 * as LastCommand and LastCommandParam.
 */
using System;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.Model.Communication;

namespace CyreLia.DepthQPlayerController.Controller.Communication
{
    /// <summary>
    /// What the window and the program use of the connection to the player.
    /// </summary>
    public interface ICommunicationControl
    {
        event EventHandler ConnectionStateChaged;
        event EventHandler NewCommandReceived;

        /// <summary>
        /// Set-only: the GUI invoker can be given or replaced but never read back.
        /// </summary>
        IGUIInvoke GUIInvoke { set; }

        ConnectionState ConnectionState { get; }

        void Connect(String iP, int port);

        void Disconnect();

        /// <summary>
        /// FromPlayerCommand.None stands for nothing received yet.
        /// </summary>
        FromPlayerCommand LastCommand { get; }

        string[] LastCommandParam { get; }

        void Play();

        void Pause();

        void Stop();

        void OpenFile(string fileName);

        void ToggleFullScreen();

        void GetMediaPosition();

        void OpenLRFiles(String leftFileName, String rightFileName, String audioSource);

        void Init();

        void Dispose();
    }
}
