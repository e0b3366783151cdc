/*
 * Sizes the borderless form, kept out of the taskbar, to its background image, so the picture
 * fills it exactly.
 */
namespace CyreLia.DepthQPlayerController.View
{
    using System.Windows.Forms;

    /// <summary>
    /// Borderless opening picture, centred on the screen, shown while the main window starts.
    /// </summary>
    public class SplashScreen : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashScreen
            // 
            BackgroundImage = global::CyreLia.DepthQPlayerController.Properties.Resources.Opening_Info_BG;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = BackgroundImage.Size;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "SplashScreen";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        public SplashScreen()
        {
            this.InitializeComponent();
            // The caption is set even though the form has no title bar.
            this.Text = AppConfig.AppName;
        }
    }
}
