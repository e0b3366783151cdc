/*
 * Gives static access to file and folder dialogs through a replaceable IFileDialogMessanger. A
 * null implementation is installed at first use. Every dialog method forwards to whichever
 * implementation is current when it is called, so GUI code can install a real one later and tests
 * can keep the null one.
 */
namespace CyreLia.DepthQPlayerController.Model.Gui
{
    public class FileMessanger
    {
        private static IFileDialogMessanger messanger;

        /// <summary>
        /// Installing the null implementation in the static constructor means the static methods
        /// can be called before any real messanger is set.
        /// </summary>
        static FileMessanger()
        {
            messanger = NullFileDialogMessanger.Instance;
        }

        /// <summary>
        /// A private constructor prevents instances, so only the static members are used.
        /// </summary>
        private FileMessanger()
        {
        }

        public static IFileDialogMessanger InnerMessanger
        {
            get
            {
                return messanger;
            }
            set
            {
                // Null is ignored, so the inner messanger is never null.
                if (value != null)
                {
                    messanger = value;
                }
            }
        }

        public static System.Windows.Forms.IWin32Window Owner
        {
            // Forwards to the messanger that is current now. An owner set before InnerMessanger is
            // replaced stays with the old implementation.
            set
            {
                messanger.Owner = value;
            }
        }

        #region IFileDialogMessanger Members

        /// <summary>
        /// Each dialog has an overload without an owner and one with an explicit owner. Both pass
        /// their arguments unchanged.
        /// </summary>
        public static string[] ShowOpenFileDialog(string file, string initialDirectory, string filter, bool multiSelect)
        {
            return messanger.ShowOpenFileDialog(file, initialDirectory, filter, multiSelect);
        }

        public static string[] ShowOpenFileDialog(System.Windows.Forms.IWin32Window owner, string file, string initialDirectory, string filter, bool multiSelect)
        {
            return messanger.ShowOpenFileDialog(owner, file, initialDirectory, filter, multiSelect);
        }

        public static string[] ShowSaveFileDialog(string file, string initialDirectory, string filter)
        {
            return messanger.ShowSaveFileDialog(file, initialDirectory, filter);
        }

        public static string[] ShowSaveFileDialog(System.Windows.Forms.IWin32Window owner, string file, string initialDirectory, string filter)
        {
            return messanger.ShowSaveFileDialog(owner, file, initialDirectory, filter);
        }

        public static string ShowFolderBrowserDialog(string initialDirectory, string caption, bool showNewFolderButton)
        {
            return messanger.ShowFolderBrowserDialog(initialDirectory, caption, showNewFolderButton);
        }

        public static string ShowFolderBrowserDialog(System.Windows.Forms.IWin32Window owner, string initialDirectory, string caption, bool showNewFolderButton)
        {
            return messanger.ShowFolderBrowserDialog(owner, initialDirectory, caption, showNewFolderButton);
        }
        #endregion
    }
}
