/*
 * Declares an empty UIComp subclass that adds no fields and inherits Validate unchanged.
 */
namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSlotReady : UIComp
    {
    }
}
