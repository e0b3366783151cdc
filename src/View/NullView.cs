/*
 * An IView whose Exit does nothing. FileMenuControl holds it until a real view is set.
 */
namespace CyreLia.DepthQPlayerController.View
{
	public sealed class NullView : IView
	{
		private static readonly NullView singleton = new NullView();

		private NullView()
		{
		}

		public static NullView Instance
		{
			get{ return singleton; }
		}

		#region IView Members

		public void Exit()
		{
		}

		#endregion /IView Members
	}
}
