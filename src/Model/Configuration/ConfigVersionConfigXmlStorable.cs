/*
 * Stores the config version as dotted text in a version element. Parse records the version a file
 * was saved with in configVersionConfig. Append always writes the running application's version,
 * so every saved file is stamped as current.
 */
using System;
using System.Xml;
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    public class ConfigVersionConfigXmlStorable : IConfigXmlStorable, IConfig
	{
        private IConfigVersionConfig configVersionConfig;
        private IConfigVersion appVersion;
        private readonly string rootXmlTagName = "version";

		#region Constructor
        public ConfigVersionConfigXmlStorable(IConfigVersionConfig configVersionConfig, IConfigVersion appVersion)
		{
            this.configVersionConfig = configVersionConfig;
            this.appVersion = appVersion;
        }
		#endregion /Constructor

        public string RootXmlTagName
		{
			get { return rootXmlTagName; }
		}

		#region Methods

        public void Parse(XmlNode node)
		{
			try
			{
                string[] versions = node.InnerText.Split('.');
                configVersionConfig.ConfigVersion = new ConfigVersion(int.Parse(versions[0]), int.Parse(versions[1]), int.Parse(versions[2]));
			}
			catch
			{
                configVersionConfig.ConfigVersion = DefaultConfigVersion.Instance;
            }
		}

		public void Append(XmlDocument xmlDocument, XmlNode appendToNode)
		{
			XmlElement xmlElement = xmlDocument.CreateElement(rootXmlTagName);
            // Writes appVersion, not configVersionConfig, e.g. Major 1, Release 2, Minor 3 gives
            // 1.2.3.
            xmlElement.InnerText = appVersion.Major + "." + appVersion.Release + "." + appVersion.Minor;
			appendToNode.AppendChild(xmlElement);
		}

		public void RestoreDefault()
		{
            configVersionConfig.ConfigVersion = DefaultConfigVersion.Instance;
        }

		#endregion /Methods
	}
}
