/*
 * Lifecycle contract for an app object: init, show, hide and destroy.
 */
namespace Brirerix.preloader
{
    public interface IApp
    {
        void Init();
        void Hide();
        void Show();
        void Destroy();
    }
}
