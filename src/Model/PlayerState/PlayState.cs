/*
 * Lists the playback states; None comes first, so it is the default value of any unset PlayState.
 */
namespace CyreLia.DepthQPlayerController.Model.PlayerState
{
    public enum PlayState
    {
        None,
        Stopped,
        Paused,
        Running,
    }
}
