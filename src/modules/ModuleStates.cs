/*
 * Lists module lifecycle states from Created to Destroyed, with Created as zero.
 */
namespace Brirerix.modules
{
    public enum ModuleStates
    {
        Created,
        Inited,
        Activated,
        Ready,
        Destroyed
    }
}
