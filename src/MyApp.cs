/*
 * Runs the application as a single-instance Windows Forms program. The controllers and
 * configuration are passed in from outside, shown behind a splash screen, and handed to the main
 * form when the framework asks for it. A second launch brings the existing window forward instead
 * of opening a new one.
 */
using CyreLia.DepthQPlayerController.View;

namespace CyreLia.DepthQPlayerController
{
    using CyreLia.DepthQPlayerController.Controller;
    using CyreLia.DepthQPlayerController.Controller.Communication;
    using Microsoft.VisualBasic.ApplicationServices;
    using CyreLia.DepthQPlayerController.Model.Communication;
    using CyreLia.DepthQPlayerController.Model.Gui;

    public class MyApp : WindowsFormsApplicationBase
    {
        private IFileMenuControl fileMenuControl;
        private ICommunicationControl communicationControl;
        private IWindowConfig winConfig;
        private IConnectionConfigS connectionConfigS;
        private MainForm form;

        public MyApp(IFileMenuControl fileMenuControl, ICommunicationControl communicationControl, IWindowConfig winConfig, IConnectionConfigS connectionConfigS)
        {
            this.fileMenuControl = fileMenuControl;
            this.communicationControl = communicationControl;
            this.winConfig = winConfig;
            this.connectionConfigS = connectionConfigS;
            // With IsSingleInstance set, a later launch raises OnStartupNextInstance in the
            // running process instead of creating a second main form.
            this.IsSingleInstance = true;
        }

        protected override void OnCreateSplashScreen()
        {
            // The splash screen stays for at least 1000 milliseconds, even if the main form is
            // ready sooner.
            this.MinimumSplashScreenDisplayTime = 1000;
            SplashScreen splash = new SplashScreen();
            this.SplashScreen = splash;
        }

        protected override void OnCreateMainForm()
        {
            this.form = new MainForm(this.fileMenuControl, this.communicationControl, this.winConfig, this.connectionConfigS);
            this.MainForm = this.form;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs e)
        {
            // The form is set in OnCreateMainForm, which runs before a second instance can be
            // reported.
            this.form.Activate();
            base.OnStartupNextInstance(e);
        }
    }
}
