using Brirerix.logSystem;
using Brirerix.logSystem.data;
using UnityEngine;

namespace Brirerix.statistic.core.data
{
    /// <summary>
    /// One log entry: its code and prefix (shown as e.g. "AE0012"), message and the player's state when it was made.
    /// </summary>
    public class StatLogInfo
    {
        public int LogCode;
        public BrirerixLogPrefix Prefix;
        public string Message;
        public string StackTrace;
        public long SessionId;
        public string UserKey;
        public string TutorialState;
        public int Level;
        public int Timestamp;

        public string LogCodeString
        {
            get { return LogUtils.ErrorCodeToString(Prefix, LogCode); }
        }

        public string InternetReachability
        {
            get { return Application.internetReachability.ToString(); }
        }

        public bool IsError()
        {
            return Prefix == BrirerixLogPrefix.AppError || Prefix == BrirerixLogPrefix.ServerError;
        }

        public bool IsLog()
        {
            return Prefix == BrirerixLogPrefix.AppLog || Prefix == BrirerixLogPrefix.ServerLog;
        }
    }
}
