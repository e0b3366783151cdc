using System;
using System.Collections.Generic;
using System.Xml;

namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// Application configuration storable in XML file
    /// </summary>
    public class ConfigXmlStorable : IConfigXmlStorable
    {
        /// <summary>
        /// Configurations list
        /// </summary>
        IList<IConfigXmlStorable> configs;

        /// <summary>
        /// XML root tag name.
        /// </summary>
        readonly string rootXmlTagName = "configuration";

        /// <summary>
        /// Groups child configurations under the "configuration" element and passes each call on to
        /// them.
        /// </summary>
        public ConfigXmlStorable(IList<IConfigXmlStorable> configs)
        {
            this.configs = configs;
        }

        #region IConfigXmlStorable Members
        /// <summary>
        /// Get xml tag name, used to identify xml root node
        /// </summary>
        public string RootXmlTagName
        {
            get { return rootXmlTagName; }
        }

        /// <summary>
        /// Parse configuration node.
        /// </summary>
        /// <param name="node">XML node representing configuration </param>
        public void Parse(System.Xml.XmlNode node)
        {
            // Each child element goes to every config whose tag name matches it exactly, using an
            // ordinal, case-sensitive comparison. Unmatched elements are skipped, and two configs
            // with the same tag both parse the element.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                foreach (IConfigXmlStorable config in this.configs)
                {
                    if (config.RootXmlTagName.CompareTo(childNode.Name) == 0)
                    {
                        config.Parse(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Add to provided xml document configuration node structure
        /// </summary>
        /// <param name="xmlDocument">XML formated document</param>
        /// <param name="appendToNode">XML node to contain configuration and its child</param>
        public void Append(XmlDocument xmlDocument, XmlNode appendToNode)
        {
            // Children are appended in list order, which sets their order in the saved file.
            foreach (IConfigXmlStorable config in this.configs)
            {
                config.Append(xmlDocument, appendToNode);
            }
        }
        #endregion

        #region IConfig Members

        /// <summary>
        /// Restore default configuration
        /// </summary>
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
