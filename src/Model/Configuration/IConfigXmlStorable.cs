using System.Xml;

namespace CyreLia.DepthQPlayerController.Model.Configuration
{
    /// <summary>
    /// A configuration that reads itself from, and writes itself to, an XML element.
    /// </summary>
    public interface IConfigXmlStorable : IConfig
    {
        /// <summary>
        /// Get xml tag name, used to identify xml root node
        /// </summary>
        string RootXmlTagName { get; }

        void Parse(XmlNode node);

        void Append(XmlDocument xmlDocument, XmlNode appendToNode);
    }
}
