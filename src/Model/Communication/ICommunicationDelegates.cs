namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// The callbacks that the communication module reports through.
    /// </summary>
    public interface ICommunicationDelegates
    {
        ConnectionResultDelegate ConnectionResultDelegate { get; }

        SendPacketResultDelegate SendPacketResultDelegate { get; }

        ConnectionStateDelegate ConnectionStateDelegate { get; }

        CommandReceivedDelegate CommandReceivedDelegate { get; }
    }
}
