namespace Brirerix.utils
{
    /// <summary>
    /// Unity's log, silenced by Settings.USE_LOG; errors are always written.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            if (Settings.USE_LOG) UnityEngine.Debug.Log(message);
        }

        public static void LogWarning(object message)
        {
            if (Settings.USE_LOG) UnityEngine.Debug.LogWarning(message);
        }

        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
