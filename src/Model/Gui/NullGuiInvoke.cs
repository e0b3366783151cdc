/*
 * Gives a shared IGUIInvoke that accepts invoke requests without running them.
 */
namespace CyreLia.DepthQPlayerController.Model.Gui
{
    /// <summary>
    /// Null object pattern implemented IGUIInvoke singleton channel
    /// </summary>
    public sealed class NullGuiInvoke : IGUIInvoke
    {
        private static readonly NullGuiInvoke singleton = new NullGuiInvoke();

        private NullGuiInvoke()
        {
        }

        public static NullGuiInvoke Instance
        {
            get 
            {
                return NullGuiInvoke.singleton;
            }
        }

        /// <summary>
        /// The delegate is not called, so its side effects never happen and the result is always
        /// null.
        /// </summary>
        public object Invoke(System.Delegate method, params object[] args)
        {
            return null;
        }
    }
}
