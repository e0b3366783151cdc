/*
 * An IFileDialogMessanger that shows no dialogs. Every method returns an empty array or an empty
 * string, which is the same result the dialog-based messenger gives on cancel, so callers treat
 * each call as a cancelled dialog.
 */
using System.Windows.Forms;

using CyreLia.DepthQPlayerController;

namespace CyreLia.DepthQPlayerController.Model.Gui
{
	public sealed class NullFileDialogMessanger : IFileDialogMessanger
	{
		private static NullFileDialogMessanger singleton = new NullFileDialogMessanger();

		private NullFileDialogMessanger()
		{
		}

		public static NullFileDialogMessanger Instance
		{
			get{ return singleton; }
		}

		#region IFileDialogMessanger Members

		public IWin32Window Owner
		{
			// The owner is discarded because no dialog is ever shown.
			set{}
		}

		public string[] ShowOpenFileDialog(IWin32Window owner, string file, string initialDirectory, string filter, bool multiSelect)
		{
			return new string[0];
		}
		public string[] ShowOpenFileDialog(string file, string initialDirectory, string filter, bool multiSelect)
		{
			return new string[0];
		}
		public string[] ShowSaveFileDialog(IWin32Window owner, string file, string initialDirectory, string filter)
		{
			return new string[0];
		}
		public string[] ShowSaveFileDialog(string file, string initialDirectory, string filter)
		{
			return new string[0];
		}
		public string ShowFolderBrowserDialog(IWin32Window owner, string initialDirectory, string Caption, bool showNewFolderButton)
		{
			return string.Empty;
		}
		public string ShowFolderBrowserDialog(string initialDirectory, string Caption, bool showNewFolderButton)
		{
			return string.Empty;
		}

		#endregion
	}
}
