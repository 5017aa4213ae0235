/*
 * Declares a tween whose single operation is Kill.
 */
namespace Brirerix.inputs
{
    public interface IGameWorldTween
    {
        void Kill();
    }
}
