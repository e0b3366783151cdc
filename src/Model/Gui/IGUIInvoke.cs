namespace CyreLia.DepthQPlayerController.Model.Gui
{
    /// <summary>
    /// Runs a delegate on the GUI thread; a form gives it through Control.Invoke.
    /// </summary>
    public interface IGUIInvoke
    {
        object Invoke(System.Delegate method, params object[] args);
    }
}
