using CyreLia.DepthQPlayerController.View;

namespace CyreLia.DepthQPlayerController.Controller
{
	/// <summary>
	/// A controller that acts on a view.
	/// </summary>
	public interface IControl
	{
		void SetView(IView view);
	}
}
