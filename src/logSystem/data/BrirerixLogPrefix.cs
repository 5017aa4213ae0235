/*
 * Lists log prefixes for app and server errors and logs, plus Empty.
 */
namespace Brirerix.logSystem.data
{
    public enum BrirerixLogPrefix
    {
        AppError,
        ServerError,
        AppLog,
        ServerLog,
        Empty
    }
}
