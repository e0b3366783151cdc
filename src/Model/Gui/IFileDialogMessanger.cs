using System.Windows.Forms;

namespace CyreLia.DepthQPlayerController.Model.Gui
{
	/// <summary>
	/// File and folder dialogs; the overloads without an owner use the one set through Owner.
	/// </summary>
	public interface IFileDialogMessanger
	{
		IWin32Window Owner
		{
			set;
		}

		string[] ShowOpenFileDialog(string file, string initialDirectory, string filter, bool multiSelect);
		string[] ShowOpenFileDialog(IWin32Window owner, string file, string initialDirectory, string filter, bool multiSelect);
		string[] ShowSaveFileDialog(string file, string initialDirectory, string filter);
		string[] ShowSaveFileDialog(IWin32Window owner, string file, string initialDirectory, string filter);
		string ShowFolderBrowserDialog(string initialDirectory, string caption, bool showNewFolderButton);
		string ShowFolderBrowserDialog(IWin32Window owner, string initialDirectory, string caption, bool showNewFolderButton);
	}
}
