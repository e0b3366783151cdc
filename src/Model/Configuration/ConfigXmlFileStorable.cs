/*
 * Saves and loads the whole application configuration as one XML file. Save builds a document with
 * a single configuration element and lets each part in the list append its own subtree to it. Load
 * reads the file and hands that same element to each part, which picks out its own children.
 * RestoreDefault forwards to every part in list order.
 */
using System.Collections.Generic;
using System.Xml;

namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// Application configuration storable in file using XML format
    /// </summary>
    public class ConfigXmlFileStorable : IConfigFileStorable
    {
        IList<IConfigXmlStorable> configs;

        public ConfigXmlFileStorable(IList<IConfigXmlStorable> configs)
        {
            this.configs = configs;
        }

        #region IConfigFileStorable Members

        public void Save(string fileName)
        {
            // The declaration's encoding is the one XmlDocument.Save uses when it writes the file.
            string xmlAllTemplate = @"<?xml version=""1.0"" encoding=""windows-1250""?>";
            xmlAllTemplate += "<configuration></configuration>";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlAllTemplate);
            foreach (IConfigXmlStorable config in this.configs)
            {
                // ChildNodes[0] is the XML declaration, so index 1 is the configuration element.
                config.Append(xmlDoc, xmlDoc.ChildNodes[1]);
            }
            xmlDoc.Save(fileName);
        }

        public void Load(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                xmlDoc.Load(reader);
            }
            // Taking child 1 assumes that the file starts with an XML declaration, as Save writes
            // it. Without the declaration, index 1 would not be the configuration element.
            XmlNode configurationNode = xmlDoc.ChildNodes.Item(1);
            foreach (IConfigXmlStorable config in this.configs)
            {
                // Every part receives the whole configuration node and ignores the children that
                // are not its own.
                config.Parse(configurationNode);
            }
        }

        #endregion

        #region IConfig Members

        public void RestoreDefault()
        {
            foreach (IConfigXmlStorable config in this.configs)
            {
                config.RestoreDefault();
            }
        }

        #endregion
    }
}
