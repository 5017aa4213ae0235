/*
 * Formatting helpers for log text and for turning a prefix and a code into a short code string.
 */
using Brirerix.logSystem.data;

namespace Brirerix.logSystem
{
    public class LogUtils
    {
        public static string ThreadMessage(string thread, string message)
        {
            // For thread "main" and message "lost", this yields "Thread:main message=lost".
            return string.Format("Thread:{0} message={1}", thread, message);
        }

        public static string ErrorCodeToString(BrirerixLogPrefix logPrefix, int code)
        {
            string prefix = null;
            switch (logPrefix)
            {
                case BrirerixLogPrefix.ServerError:
                    prefix = "SE";
                    break;
                case BrirerixLogPrefix.AppError:
                    prefix = "AE";
                    break;
                case BrirerixLogPrefix.AppLog:
                    prefix = "AL";
                    break;
                case BrirerixLogPrefix.ServerLog:
                    prefix = "SL";
                    break;
            }

            // Prefixes outside the four cases yield null. Codes are left-padded with zeros to four
            // digits: AppError 12 becomes "AE0012", 4600 stays "AE4600", and longer codes are not
            // cut.
            if (prefix != null)
            {
                string value = code.ToString();
                while (value.Length < 4)
                    value = "0" + value;

                prefix += value;
            }
            return prefix;
        }
    }
}
