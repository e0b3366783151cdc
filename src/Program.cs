/*
 * Starts the application. It installs dialog messengers and builds the version, window and
 * connection settings, each wrapped in an XML storable and then grouped into one file-backed
 * config. The config is loaded from the per-user path, then the startup path, then defaults. If an
 * older user file was loaded, the user may reset it. Only after MyApp.Run returns is the config
 * saved to the per-user path.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using CyreLia.DepthQPlayerController;
using CyreLia.DepthQPlayerController.Model.Configuration;
using CyreLia.DepthQPlayerController.Model.Gui;
using CyreLia.DepthQPlayerController.Model.Communication;
using CyreLia.DepthQPlayerController.View;
using CyreLia.DepthQPlayerController.Controller;
using CyreLia.DepthQPlayerController.Controller.Communication;

namespace CyreLia.DepthQPlayerController
{
	class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Program program = new Program();
			program.Run(args);
		}

		private void Run(string[] args)
		{
            // Sets the dialog implementations first, before any config loading or forms.
            Model.Gui.FileMessanger.InnerMessanger = new FileDialogMessanger();
            Model.Gui.Messanger.InnerMessanger = new DialogMessanger();

            IConfigVersionConfig configVersionConfig = new ConfigVersionConfig();
            IWindowConfig windowConfig = new WindowConfig();
            IConnectionConfig connectionConfig = new ConnectionConfig();

            // The single connection config is held in a collection, and that collection is what
            // gets persisted.
            IConnectionConfigS connectionConfigS = new ConnectionConfigS();
            connectionConfigS.Add(connectionConfig);

			IList<IConfigXmlStorable> xmls = new List<IConfigXmlStorable>();
            // Gets the running version so that saving stamps the file with it. The order of
            // storables is the order of the grouped entries.
            xmls.Add(new ConfigVersionConfigXmlStorable(configVersionConfig, AppConfig.AppVersion));
            xmls.Add(new WindowConfigXmlStorable(windowConfig));
            xmls.Add(new ConnectionConfigSXmlStorable(connectionConfigS));
            IConfigXmlStorable configXmlStorable = new ConfigXmlStorable(xmls);

			IList<IConfigXmlStorable> configXmlStorables = new List<IConfigXmlStorable>();	
			configXmlStorables.Add(configXmlStorable);

			IConfigFileStorable config = new ConfigXmlFileStorable(configXmlStorables);

			// Must run before any form is created, and WantUserDefaultConfig can show a form
			// before MyApp starts.
			InitRendering();

			// True only for the per-user file, so a startup-path or default config never triggers
			// the reset prompt.
			bool userConfigLoaded = LoadConfig(config);

			// Settings saved by an older version are kept unless the user asks for the defaults.
			if(userConfigLoaded && IsOldCfgVersion(configVersionConfig.ConfigVersion) && WantUserDefaultConfig())
			{
				config.RestoreDefault();
			}

            IFileMenuControl fileMenuControl = new FileMenuControl();
            ICommunicationControl communicationControl = new CommunicationControl(NullGuiInvoke.Instance);
			// The window and connection objects passed here are the same instances config later
			// saves, so changes made during the run are persisted.
			MyApp app = new MyApp(fileMenuControl, communicationControl, windowConfig, connectionConfigS);
			app.Run(args);

			// NOTE: save the config to local host, and ignore it if the save fails
			try
			{
				config.Save(AppConfig.ConfigPath + AppConfig.ConfigFile);
			}
			catch
			{
			}
		}

		private void InitRendering()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
		}

		// NOTE: try to load local host first, then try to load global host, and either return or throw
		private bool LoadConfig(IConfigFileStorable config)
		{
			try
			{
				config.Load(AppConfig.ConfigPath + AppConfig.ConfigFile);
				return true;
			}
			catch
			{
				// A per-user load failure still returns false, even when the startup-path file
				// loads.
				LoadGlobalConfig(config);
			}

			return false;
		}

		// NOTE: try to load global host first, and assume default value in case global loading fails.
		private void LoadGlobalConfig(IConfigFileStorable config)
		{
			try
			{
				config.Load(AppConfig.StartupPath + AppConfig.ConfigFile);
			}
			catch
			{
				config.RestoreDefault();
			}
		}

		private bool IsOldCfgVersion(IConfigVersion configVersion)
		{
			// Compares major, then release, then minor: config 1.2.3 against app 1.3.0 is old
			// because 2 < 3. Equal or newer versions are not old. With an app version of 0.0.0, no
			// version is old.
			if(configVersion.Major < AppConfig.AppVersion.Major ||
			   (configVersion.Major == AppConfig.AppVersion.Major && configVersion.Release < AppConfig.AppVersion.Release) ||
			   (configVersion.Major == AppConfig.AppVersion.Major && configVersion.Release == AppConfig.AppVersion.Release && configVersion.Minor < AppConfig.AppVersion.Minor))
			{
				return true;
			}

			return false;
		}

		private bool WantUserDefaultConfig()
		{
			RestoreDefaultConfigForm form = new RestoreDefaultConfigForm();
			DialogResult answer = form.ShowDialog();

			// Only OK counts as consent, and Cancel or closing the form keeps the loaded settings.
			if(answer == DialogResult.OK)
			{
				return true;
			}

			return false;
		}
	}
}
