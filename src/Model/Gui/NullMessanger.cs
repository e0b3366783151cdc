/*
 * Gives a shared IMessanger that shows nothing. Messanger uses it until a real implementation is
 * set.
 */
namespace CyreLia.DepthQPlayerController.Model.Gui
{
    /// <summary>
    /// Null object pattern of IMessanger
    /// </summary>
    public sealed class NullMessanger : IMessanger
    {
        private static NullMessanger singleton = new NullMessanger();

        private NullMessanger()
        {
        }


        public static NullMessanger Instance
        {
            get
            {
                return NullMessanger.singleton;
            }
        }

        public void ErrorMessage(string msg)
        {
        }

        public System.Windows.Forms.DialogResult IconButtonDialog(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icons)
        {
            // No dialog is shown, so the result is None and no button was chosen.
            return System.Windows.Forms.DialogResult.None;
        }
    }
}
