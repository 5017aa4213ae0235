using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.analytics.cmds
{
    /// <summary>
    /// Sends level-ups to Unity Analytics with the seconds spent on the level before; a level
    /// passed in less than MinTime seconds is not sent.
    /// </summary>
    public class CmdSendAnalyticsUnity
    {
        public float MinTime = 1f;

        private float _levelStartTime = Time.realtimeSinceStartup;

        public void LevelUp(int level)
        {
            float now = Time.realtimeSinceStartup;
            float levelTime = now - _levelStartTime;
            _levelStartTime = now;
            if (levelTime < MinTime)
            {
                return;
            }
            UnityEngine.Analytics.Analytics.CustomEvent("LevelUp", new Dictionary<string, object>
            {
                {"level", level},
                {"time", levelTime}
            });
        }
    }
}
