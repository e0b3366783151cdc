/*
 * Defines the contract a view implements, and its only required operation is Exit.
 */
namespace CyreLia.DepthQPlayerController.View
{
    public interface IView
    {
        void Exit();
    }
}
