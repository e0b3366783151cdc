using System.Windows.Forms;

namespace CyreLia.DepthQPlayerController.Model.Gui
{
	/// <summary>
	/// Default window config: the main form's size at a place near the top left corner of the
	/// screen. Used with singleton design pattern; writes to its properties are ignored.
	/// </summary>
	public sealed class DefaultWindowConfig : IWindowConfig
	{
		private static readonly DefaultWindowConfig singleton = new DefaultWindowConfig();

		private DefaultWindowConfig()
		{
		}

		public static DefaultWindowConfig Instance
		{
			get{ return singleton; }
		}

		public int WindowWidth
		{
			get { return 477; }
			set { }
		}

		public int WindowHeight
		{
			get { return 587; }
			set { }
		}

		public int WindowTop
		{
			get { return 100; }
			set { }
		}

		public int WindowLeft
		{
			get { return 100; }
			set { }
		}

		public FormWindowState WindowState
		{
			get { return FormWindowState.Normal; }
			set { }
		}

		#region IConfig Members

		public void RestoreDefault()
		{
		}

		#endregion
	}
}
