namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Messages received from the player, by name. None means nothing has been received.
    /// </summary>
    public enum FromPlayerCommand
    {
        None,
        PlayState,
        PlayingFile,
        ErrorMessage,
        IconButtonDialog,
        FullScreenState,
        Duration,
        MediaPosition,
    }
}
