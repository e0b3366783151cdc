/*
 * Maps an IWindowConfig to an XML element and back. Append writes width, height, top, left and
 * state as child elements holding text. Parse reads those same children back into the wrapped
 * config and uses DefaultWindowConfig values for any that are missing or bad. RestoreDefault is
 * passed straight to the wrapped config.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Gui
{
	/// <summary>
	/// Reads and writes the window's size, position and state under the "windowConfig" element.
	/// </summary>
	public class WindowConfigXmlStorable : IConfigXmlStorable, IConfig
	{
		/// <summary>
		/// The stored reference is the caller's object, so Parse changes it directly and Append
		/// reads its current values.
		/// </summary>
		private IWindowConfig windowConfig;
		private readonly string rootXmlTagName = "windowConfig";

		#region Constructor
		public WindowConfigXmlStorable(IWindowConfig windowConfig)
		{
			this.windowConfig = windowConfig;
		}
		#endregion /Constructor

		public string RootXmlTagName
		{
			get { return rootXmlTagName; }
		}

		#region Methods

		public void Parse(XmlNode node)
		{
			// Each field falls back to its own default: a missing element or a value that
			// doesn't parse resets only that field.
			windowConfig.WindowWidth = ParseInt(node, "windowWidth", DefaultWindowConfig.Instance.WindowWidth);
			windowConfig.WindowHeight = ParseInt(node, "windowHeight", DefaultWindowConfig.Instance.WindowHeight);
			windowConfig.WindowTop = ParseInt(node, "windowTop", DefaultWindowConfig.Instance.WindowTop);
			windowConfig.WindowLeft = ParseInt(node, "windowLeft", DefaultWindowConfig.Instance.WindowLeft);

			try
			{
				// node["windowState"] is null when the child is missing, which throws and lands in
				// the catch; a name that is no FormWindowState member also throws, but a numeric
				// string such as "5" parses even without a matching member.
				windowConfig.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), node["windowState"].InnerText);
			}
			catch
			{
				windowConfig.WindowState = DefaultWindowConfig.Instance.WindowState;
			}
		}

		public void Append(XmlDocument xmlDocument, XmlNode appendToNode)
		{
			// The child tag names must match those read in Parse.
			XmlElement xmlElement = xmlDocument.CreateElement(rootXmlTagName);
			// The element is attached before it is filled; children added afterwards still appear
			// under it.
			appendToNode.AppendChild(xmlElement);

			AppendValue(xmlDocument, xmlElement, "windowWidth", windowConfig.WindowWidth.ToString());
			AppendValue(xmlDocument, xmlElement, "windowHeight", windowConfig.WindowHeight.ToString());
			AppendValue(xmlDocument, xmlElement, "windowTop", windowConfig.WindowTop.ToString());
			AppendValue(xmlDocument, xmlElement, "windowLeft", windowConfig.WindowLeft.ToString());
			// Written as the member name, for example Maximized, which Enum.Parse in Parse reads
			// back.
			AppendValue(xmlDocument, xmlElement, "windowState", windowConfig.WindowState.ToString());
		}

		public void RestoreDefault()
		{
			windowConfig.RestoreDefault();
		}

		private int ParseInt(XmlNode node, string tagName, int defaultValue)
		{
			try
			{
				// A missing child gives a null node; text such as "12.5", or a number beyond int
				// range, fails int.Parse. Every such failure returns defaultValue.
				return int.Parse(node[tagName].InnerText);
			}
			catch
			{
				return defaultValue;
			}
		}

		private void AppendValue(XmlDocument xmlDocument, XmlElement xmlElement, string tagName, string value)
		{
			XmlElement xmlElementValue = xmlDocument.CreateElement(tagName);
			// InnerText escapes the value as XML text.
			xmlElementValue.InnerText = value;
			xmlElement.AppendChild(xmlElementValue);
		}

		#endregion /Methods
	}
}
