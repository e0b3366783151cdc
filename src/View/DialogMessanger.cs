/*
 * Shows messages in WinForms message boxes. Errors are also logged at level 2 and titled with the
 * spaced application name.
 */
using System.Windows.Forms;

using CyreLia.DepthQPlayerController;
using CyreLia.DepthQPlayerController.Model.Diagnostic;
using CyreLia.DepthQPlayerController.Model.Gui;

namespace CyreLia.DepthQPlayerController.View
{
	public class DialogMessanger : IMessanger
	{
		public DialogMessanger()
		{
		}

		public void ErrorMessage(string msg)
		{
			Log.LogMessage(2, "    Error: "+ msg);
			MessageBox.Show(msg, AppConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public DialogResult IconButtonDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icons)
		{
			// Returns the button the user pressed. Nothing is logged.
			return MessageBox.Show(text, caption, buttons, icons);
		}
	}
}
