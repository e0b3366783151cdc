namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Result of a Connect: whether the connection was made.
    /// </summary>
    public delegate void ConnectionResultDelegate(bool connected);

    /// <summary>
    /// Result of a SendPacket: whether the message was written.
    /// </summary>
    public delegate void SendPacketResultDelegate(bool packetSend);

    /// <summary>
    /// The connection's new state.
    /// </summary>
    public delegate void ConnectionStateDelegate(ConnectionState state);

    /// <summary>
    /// A whole message received from the player.
    /// </summary>
    public delegate void CommandReceivedDelegate(FromPlayerCommand cmd, string[] param);
}
