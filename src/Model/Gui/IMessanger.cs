/*
 * Two ways to reach the user: a bare error text, or a message box whose buttons and icon the
 * caller chooses.
 */
namespace CyreLia.DepthQPlayerController.Model.Gui
{
    /// <summary>
    /// Shows messages to the user.
    /// </summary>
    public interface IMessanger
    {
        void ErrorMessage(string msg);

        /// <summary>
        /// The DialogResult answer lets callers branch on which of the given buttons was chosen.
        /// </summary>
        System.Windows.Forms.DialogResult IconButtonDialog(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icons);
    }
}
