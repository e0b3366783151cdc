namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// What the communication thread is asked to do.
    /// </summary>
    public enum CommunicationCommandType
    {
        Connect,
        Disconnect,
        SendPacket,
    }
}
