/*
 * Shows WinForms open, save and folder dialogs, all titled or described for this application. The
 * overloads without an owner use the window last set through Owner. A cancelled dialog yields an
 * empty array or an empty string, so callers check for emptiness rather than null.
 */
using System;

using System.Windows.Forms;

using CyreLia.DepthQPlayerController;
using CyreLia.DepthQPlayerController.Model.Gui;

namespace CyreLia.DepthQPlayerController.View
{
	public class FileDialogMessanger : IFileDialogMessanger
	{
		private IWin32Window owner;

		public FileDialogMessanger()
		{
		}

		public IWin32Window Owner
		{
			set{ owner = value; }
		}

		public string[] ShowOpenFileDialog(string file, string initialDirectory, string filter, bool multiSelect)
		{
			// Uses the stored owner, which stays null until Owner is set.
			return ShowOpenFileDialog(owner, file, initialDirectory, filter, multiSelect);
		}

		public string[] ShowOpenFileDialog(IWin32Window owner, string file, string initialDirectory, string filter, bool multiSelect)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			// CompareTo on a null argument throws, so initialDirectory and file must be non-null.
			// An empty string leaves the dialog's default in place.
			if(initialDirectory.CompareTo(string.Empty) != 0)
				openFileDialog.InitialDirectory = initialDirectory;

			if(file.CompareTo(string.Empty) != 0)
				openFileDialog.FileName = file;

			openFileDialog.Filter = filter;
            openFileDialog.Multiselect = multiSelect;
            openFileDialog.Title = AppConfig.AppName;

			if(openFileDialog.ShowDialog(owner) == DialogResult.OK)
				return openFileDialog.FileNames;

			// An empty array, not null, signals cancel.
			return new string[0];
		}

		public string[] ShowSaveFileDialog(string file, string initialDirectory, string filter)
		{
			return ShowSaveFileDialog(owner, file, initialDirectory, filter);
		}

		public string[] ShowSaveFileDialog(IWin32Window owner, string file, string initialDirectory, string filter)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			if(initialDirectory.CompareTo(string.Empty) != 0)
				saveFileDialog.InitialDirectory = initialDirectory;

			if(file.CompareTo(string.Empty) != 0)
				saveFileDialog.FileName = file;

			saveFileDialog.Filter = filter;
            saveFileDialog.Title = AppConfig.AppName;
			
			if(saveFileDialog.ShowDialog(owner) == DialogResult.OK)
				return saveFileDialog.FileNames;

			return new string[0];
		}

		public string ShowFolderBrowserDialog(string initialDirectory, string caption, bool showNewFolderButton)
		{
			return ShowFolderBrowserDialog(owner, initialDirectory, caption, showNewFolderButton);
		}

		public string ShowFolderBrowserDialog(IWin32Window owner, string initialDirectory, string caption, bool showNewFolderButton)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

			// An empty initialDirectory keeps the dialog's default starting folder.
			if(initialDirectory.CompareTo(string.Empty) != 0)
				folderBrowserDialog.SelectedPath = initialDirectory;
			
			folderBrowserDialog.ShowNewFolderButton = showNewFolderButton;
			// The caption goes to Description, the text shown above the folder tree.
			folderBrowserDialog.Description = caption;

			if(folderBrowserDialog.ShowDialog(owner) == DialogResult.OK)
				return folderBrowserDialog.SelectedPath;

			// An empty string means the user cancelled.
			return string.Empty;
		}
	}
}
