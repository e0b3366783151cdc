namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// State of the connection to the player.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        ConnectionFailure,
    }
}
