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
            int count, i, index = 0;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // A new wrapper is built for each stored connection and each child element; the
                // n-th element whose tag matches is parsed by the wrapper of the n-th connection.
                for (count = this.connectionConfigS.Count, i = 0; i < count; ++i)
                {
                    IConfigXmlStorable connectionConfigXmlStorable = new ConnectionConfigXmlStorable(this.connectionConfigS[i]);
                    if (i == index && connectionConfigXmlStorable.RootXmlTagName.CompareTo(childNode.Name) == 0)
                    {
                        connectionConfigXmlStorable.Parse(childNode);
                        ++index;
                        break;
                    }
                }
            }
        }

        public void Append(XmlDocument xmlDocument, XmlNode appendToNode)
        {
            int count, i;
            // All connections are written inside one "connectionConfigs" element, in list order,
            // which is the element Parse reads them from.
            XmlElement connectionConfigSElement = xmlDocument.CreateElement(this.rootXmlTagName);
            appendToNode.AppendChild(connectionConfigSElement);

            for (count = this.connectionConfigS.Count, i = 0; i < count; ++i)
            {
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
