/*
 * Reads and writes one connection setting (IP address and port) as child elements of a
 * connectionConfig XML element. Parse fills the wrapped IConnectionConfig, and Append writes the
 * same element names back.
 */
using System.Xml;
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Communication
{
	public class ConnectionConfigXmlStorable : IConfigXmlStorable, IConfig
	{
		private IConnectionConfig connectionConfig;
		private readonly string rootXmlTagName = "connectionConfig";

		#region Constructor
		public ConnectionConfigXmlStorable(IConnectionConfig connectionConfig)
		{
			this.connectionConfig = connectionConfig;
		}
		#endregion /Constructor

		public string RootXmlTagName
		{
			get { return rootXmlTagName; }
		}

		#region Methods

		/// <summary>
		/// node must be the connectionConfig element itself. Each field falls back to its default
		/// on its own: a missing child makes the indexer return null and throw, and a non-numeric
		/// port makes int.Parse throw.
		/// </summary>
		public void Parse(XmlNode node)
		{
			try
			{
				connectionConfig.IPAddress = node["iPAddress"].InnerText;
			}
			catch
			{
				connectionConfig.IPAddress = DefaultConnectionConfig.Instance.IPAddress;
			}

			try
			{
				connectionConfig.Port = int.Parse(node["port"].InnerText);
			}
			catch
			{
				connectionConfig.Port = DefaultConnectionConfig.Instance.Port;
			}
		}

		public void Append(XmlDocument xmlDocument, XmlNode appendToNode)
		{
			// The element is attached before its children are filled, so the result is
			// connectionConfig containing iPAddress then port.
			XmlElement xmlElement = xmlDocument.CreateElement(rootXmlTagName);
			appendToNode.AppendChild(xmlElement);

			XmlElement xmlElementiPAddress = xmlDocument.CreateElement("iPAddress");
			xmlElementiPAddress.InnerText = connectionConfig.IPAddress;
			xmlElement.AppendChild(xmlElementiPAddress);

			XmlElement xmlElementPort = xmlDocument.CreateElement("port");
			xmlElementPort.InnerText = connectionConfig.Port.ToString();
			xmlElement.AppendChild(xmlElementPort);
		}

		public void RestoreDefault()
		{
			connectionConfig.RestoreDefault();
		}

		#endregion /Methods
	}
}
