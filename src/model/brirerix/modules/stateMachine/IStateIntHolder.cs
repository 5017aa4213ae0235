/*
 * Declares a contract that exposes an integer state property with get and set.
 */
namespace model.brirerix.modules.stateMachine
{
    public interface IStateIntHolder
    {
        int state { get; set; }
    }
}
