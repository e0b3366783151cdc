namespace CyreLia.DepthQPlayerController.Model.Communication
{
    using System;
    using System.Xml;
    using CyreLia.DepthQPlayerController.Model.Configuration;

    public class ConnectionConfigSXmlStorable : IConfigXmlStorable
    {
        IConnectionConfigS connectionConfigS;

        /// <summary>
        /// XML root tag name.
        /// </summary>
        readonly string rootXmlTagName = "connectionConfigs";

        public ConnectionConfigSXmlStorable(IConnectionConfigS connectionConfigS)
        {
            this.connectionConfigS = connectionConfigS;
        }

        #region IConfigXmlStorable Members

        /// <summary>
        /// Get xml tag name, used to identify xml root node
        /// </summary>
        public string RootXmlTagName
        {
            get { return rootXmlTagName; }
        }

        public void Parse(System.Xml.XmlNode node)
        {
            int count, i;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // A new wrapper is built for each stored connection and each child element; every
                // wrapper whose tag matches parses that element.
                for (count = this.connectionConfigS.Count, i = 0; i < count; ++i)
                {
                    IConfigXmlStorable connectionConfigXmlStorable = new ConnectionConfigXmlStorable(this.connectionConfigS[i]);
                    if (connectionConfigXmlStorable.RootXmlTagName.CompareTo(childNode.Name) == 0)
                    {
                        connectionConfigXmlStorable.Parse(childNode);
                    }
                }
            }
        }

        public void Append(XmlDocument xmlDocument, XmlNode appendToNode)
        {
            int count, i;
            // Each connection gets its own "connectionConfigs" element, so three connections write
            // three sibling elements.
            for (count = this.connectionConfigS.Count, i = 0; i < count; ++i)
            {
                XmlElement connectionConfigSElement = xmlDocument.CreateElement(this.rootXmlTagName);
                appendToNode.AppendChild(connectionConfigSElement);

                IConfigXmlStorable connectionConfigXmlStorable = new ConnectionConfigXmlStorable(this.connectionConfigS[i]);
                connectionConfigXmlStorable.Append(xmlDocument, connectionConfigSElement);
            }
        }
        #endregion

        #region IConfig Members

        public void RestoreDefault()
        {
            // Delegates to the collection; what it restores is up to IConnectionConfigS.
            this.connectionConfigS.RestoreDefault();
        }

        #endregion
    }
}
