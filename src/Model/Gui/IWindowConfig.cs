using System.Windows.Forms;
using CyreLia.DepthQPlayerController.Model.Configuration;

namespace CyreLia.DepthQPlayerController.Model.Gui
{
	/// <summary>
	/// The main window's size, position and state.
	/// </summary>
	public interface IWindowConfig : IConfig
	{
		int WindowWidth { get; set; }

		int WindowHeight { get; set; }

		int WindowTop { get; set; }

		int WindowLeft { get; set; }

		FormWindowState WindowState { get; set; }
	}
}
