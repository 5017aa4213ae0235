/*
 * Lists pay file states; NotLoaded is an alias equal to Undefined.
 */
namespace Brirerix.model.proxy.payment
{
    public enum PayFileState
    {
        Undefined,
        Loading,
        Loaded,
        NotLoaded = Undefined
    }
}
