/*
 * Gives static access to error messages and message-box dialogs through a replaceable IMessanger.
 * It starts with NullMessanger, so calls such as the connection failure message show nothing until
 * a real implementation is installed.
 */
namespace CyreLia.DepthQPlayerController.Model.Gui
{
    public class Messanger
    {
        private static IMessanger messanger;
        
        static Messanger()
        {
            messanger = NullMessanger.Instance;
        }

        private Messanger()
        {

        }

        public static void ErrorMessage(string msg)
        {
            messanger.ErrorMessage(msg);
        }

        public static System.Windows.Forms.DialogResult IconButtonDialog(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icons)
        {
            // Returns whatever the current implementation returns. The null one returns
            // DialogResult.None.
            return messanger.IconButtonDialog(text, caption, buttons, icons);
        }

        public static IMessanger InnerMessanger
        {
            get
            {
                return Messanger.messanger;
            }
            set
            {
                // Null is ignored, so the static methods always have an implementation to call.
                if (value != null)
                {
                    Messanger.messanger = value;
                }
            }
        }
    }
}
