/*
 * Serializable record of one timed process: key, start time, duration and completion flag.
 */
using System;

namespace Brirerix
{
    [Serializable]
    public class ProcessDuration
    {
        public float Duration;
        public float StartTime;
        public bool IsComplete;
        public string Key;
    }
}
