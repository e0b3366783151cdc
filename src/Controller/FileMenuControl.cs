/*
 * Forwards file-menu Exit to a view, which is NullView until SetView supplies a real one.
 */
using CyreLia.DepthQPlayerController.View;

namespace CyreLia.DepthQPlayerController.Controller
{
	public class FileMenuControl : IFileMenuControl, IControl
	{
		private IView view;

		public FileMenuControl()
		{
			view = NullView.Instance;
		}

		#region Methods

		public void Exit()
		{
			view.Exit();
		}

        public void SetView(IView view)
        {
            // A null view is ignored, so view never becomes null and Exit needs no check.
            if (view != null) this.view = view;
        }

		#endregion /Methods
	}
}
