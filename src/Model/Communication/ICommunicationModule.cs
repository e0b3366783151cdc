using CyreLia.DepthQPlayerController.Model.Gui;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Talks to the player. Connect, Disconnect and SendPacket return at once; their results
    /// come back through ICommunicationDelegates.
    /// </summary>
    public interface ICommunicationModule
    {
        void Init();

        void Dispose();

        IGUIInvoke GUIInvoke { set; }

        ConnectionState ConnectionState { get; }

        void Connect(string iP, int port);

        void Disconnect();

        void SendPacket(ToPlayerCommand command, params string[] param);
    }
}
