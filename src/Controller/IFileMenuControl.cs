namespace CyreLia.DepthQPlayerController.Controller
{
	/// <summary>
	/// What the File menu does.
	/// </summary>
	public interface IFileMenuControl : IControl
	{
		void Exit();
	}
}
