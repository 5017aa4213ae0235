/*
 * One captured log message: its text, stack trace, Unity log type and a mode. ColorFromType picks
 * the colour it is shown in.
 */
using UnityEngine;
using org.osflash.signals;

namespace Brirerix.gui.controls.debug {
    public class DebugLogData {
        public string Value;
        public string StackTrace;
        public LogType Type;
        public LogMode Mode;

        /// <summary>
        /// Errors and exceptions share a light red (1, 0.5, 0.5), asserts are cyan and warnings
        /// yellow. Plain logs and any type not listed fall through to white.
        /// </summary>
        public Color ColorFromType() {
            switch (Type)
            {
                case LogType.Assert:
                    {
                        return Color.cyan;

                    }
                case LogType.Log:
                    {
                        return Color.white;
                    }
                case LogType.Error:
                    {
                        return new Color(1, 0.5f, 0.5f, 1);

                    }
                case LogType.Exception:
                    {
                        return new Color(1, 0.5f, 0.5f, 1);
                    }

                case LogType.Warning:
                    {
                        return Color.yellow;
                    }
            }
            return Color.white;
        }
    }
}
