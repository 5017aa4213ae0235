/*
 * Lifecycle states of a behavior: off, on, or destroyed.
 */
namespace Brirerix.controller.behaviors {
    public enum BehStates {
        Disabled, Enabled, Destroyed
    }
}
