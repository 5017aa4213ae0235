/*
 * Stages the inner application's State can hold: not loaded, building, built or clearing.
 */
namespace Brirerix.app.core
{
    public enum InnerApplicationState
    {
        NotLoaded,
        InBuild,
        BuildComplete,
        InClear
    }
}
