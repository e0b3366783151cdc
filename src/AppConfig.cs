/*
 * Builds application-wide constants once, in a static constructor: display names, the config file
 * name, a per-user config directory, the startup directory and the running version. The per-user
 * directory comes from LocalUserAppDataPath with three trailing segments cut and Lightspeed
 * appended. The product version is parsed into AppVersion, and DefaultConfigVersion is used when
 * parsing fails.
 */
using System;
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController
{
	public class AppConfig
	{
		public static readonly string AppName;
		public static readonly string AppNameNoSpaces;
		public static readonly string AppNameTrademarc;
		public static readonly string ConfigFile;
		public static readonly string ConfigPath;
		public static readonly string StartupPath;
		public static readonly string LightspeedUrl;
		public static readonly string Version;
        public static readonly IConfigVersion AppVersion;

		static AppConfig()
		{
			AppName = "D e p t h Q  P l a y e r  C o n t r o l l e r";
			AppNameNoSpaces = "DepthQ Player Controller";
			AppNameTrademarc = "DepthQ®  Player Controller";
			ConfigFile = "DepthQPlayerController.cfg";

			string appDataPath = System.Windows.Forms.Application.LocalUserAppDataPath;
			char separator = System.IO.Path.DirectorySeparatorChar;
			// Each step cuts one trailing segment: for A\B\C\D, leftStrip_1 is A\B\C, leftStrip_2
			// is A\B and leftStrip_3 is A, so ConfigPath becomes A\Lightspeed\.
			string leftStrip_1 = appDataPath.Substring(0, appDataPath.LastIndexOf(separator));
			string leftStrip_2 = leftStrip_1.Substring(0, leftStrip_1.LastIndexOf(separator));
			string leftStrip_3 = appDataPath.Substring(0, leftStrip_2.LastIndexOf(separator));

			try
			{
				// Non-recursive Directory.Delete throws on a non-empty directory, and the shared
				// catch then skips the outer deletions, so the order runs innermost first.
				System.IO.Directory.Delete(appDataPath);
				System.IO.Directory.Delete(leftStrip_1);
				System.IO.Directory.Delete(leftStrip_2);
			}
			catch
			{
			}

			string usersAppDataPath = leftStrip_3 + separator + "Lightspeed";
			try
			{
				if(!System.IO.Directory.Exists(usersAppDataPath))
					System.IO.Directory.CreateDirectory(usersAppDataPath);
			}
			catch
			{
			}

			ConfigPath = usersAppDataPath + separator;
			StartupPath = System.Windows.Forms.Application.StartupPath + separator;

			Version = System.Windows.Forms.Application.ProductVersion.Substring(0, System.Windows.Forms.Application.ProductVersion.Length - 2);

			int major = 0;
			int release = 0;
			int minor = 0;
			bool thereWasAnException = false;
			// Fewer than three parts or a non-numeric part throws, and the flag then selects the
			// 0.0.0 default.
			try
			{
				string[] versions = Version.Split('.');
				major = int.Parse(versions[0]);
				release = int.Parse(versions[1]);
				minor = int.Parse(versions[2]);
			}
			catch
			{
				thereWasAnException = true;
			}

			if(thereWasAnException)
			{
				AppVersion = DefaultConfigVersion.Instance;
			}
			else
			{
				AppVersion = new ConfigVersion(major, release, minor);
			}

            LightspeedUrl = "http://www.vendor.example/";
		}

		private AppConfig()
		{
		}
	}
}
