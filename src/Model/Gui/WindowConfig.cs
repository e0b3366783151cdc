/*
 * Holds the window's size, position and state. Each field starts at, and can be reset to, the
 * value from DefaultWindowConfig.
 */
using System.Windows.Forms;
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Gui
{
	public class WindowConfig : IWindowConfig, IConfig
	{
		private int windowWidth;
		private int windowHeight;
		private int windowTop;
		private int windowLeft;
		private FormWindowState windowState;

		public WindowConfig()
		{
			// Starts every new instance from the defaults, so a config that fails to load still
			// holds usable values.
			RestoreDefault();
		}

		public int WindowWidth
		{
			get { return windowWidth; }
			set { windowWidth = value; }
		}

		public int WindowHeight
		{
			get { return windowHeight; }
			set { windowHeight = value; }
		}

		public int WindowTop
		{
			get { return windowTop; }
			set { windowTop = value; }
		}

		public int WindowLeft
		{
			get { return windowLeft; }
			set { windowLeft = value; }
		}

		public FormWindowState WindowState
		{
			get { return windowState; }
			set { windowState = value; }
		}

		#region IConfig Members

		/// <summary>
		/// Copies all five fields, the state included. Setters do no range checks, so any loaded
		/// value is kept as is.
		/// </summary>
		public void RestoreDefault()
		{
			windowWidth = DefaultWindowConfig.Instance.WindowWidth;
			windowHeight = DefaultWindowConfig.Instance.WindowHeight;
			windowTop = DefaultWindowConfig.Instance.WindowTop;
			windowLeft = DefaultWindowConfig.Instance.WindowLeft;
			windowState = DefaultWindowConfig.Instance.WindowState;
		}

		#endregion
	}
}
