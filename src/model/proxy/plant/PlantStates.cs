/*
 * Lists plant states, with Undefined as the default zero value.
 */
namespace Brirerix.model.proxy.plant
{
    public enum PlantStates
    {
        Undefined,
        Work,
        Complete
    }
}
