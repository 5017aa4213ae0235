/*
 * A listener interface that declares no members.
 */
namespace Brirerix.inputs.modes
{
    public interface IInputModeInteractionListener
    {
    }
}
