namespace CyreLia.DepthQPlayerController.Model.Communication
{
    /// <summary>
    /// Commands sent to the player; each is sent by its name.
    /// </summary>
    public enum ToPlayerCommand
    {
        GetPlayState,
        Play,
        Pause,
        Stop,
        OpenFile,
        ToggleFullScreen,
        GetMediaPosition,
        OpenLRFiles,
    }
}
