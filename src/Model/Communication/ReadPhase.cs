namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Where the reader is in a message: waiting for its STX, or reading its text up to ETX.
    /// </summary>
    public enum ReadPhase
    {
        WaitForStx,
        ReadMessage,
    }
}
