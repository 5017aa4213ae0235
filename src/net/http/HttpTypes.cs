/*
 * Values for the "act" field that HTTPRequestBase writes in its constructor. HTTPRequestGetServers
 * passes GetServers.
 */
namespace Brirerix.net.http
{
    public class HttpTypes
    {
        public const string GetServers = "whereToConnect";
        public const string AppError = "appError";
        public const string InitComplete = "initComplete";
        public const string SessionComplete = "sessionComplete";
        public const string UserInfo = "userInfo";
        public const string SessionStart = "sessionStart";
        public const string PaymentState = "paymentState";
        public const string Tutors = "tutors";
    }
}
