/*
 * Thin P/Invoke wrappers over user32. Cursor moves go straight to SetCursorPos, and the Boolean it
 * returns is discarded. Reads fill a sequential MousePoint through GetCursorPos. A click is sent
 * with mouse_event at the position just read.
 */
using System;
using System.Runtime.InteropServices;

namespace Brirerix.utils.events
{
    /// <summary>
    /// Moves and clicks the system cursor through user32 (Windows only), for the debug menu's
    /// automatic clicking.
    /// </summary>
    public static class MouseOperations
    {
        /// <summary>
        /// These are the mouse_event bits for the left button; a full click combines both, LeftDown
        /// | LeftUp giving 0x0006, and is sent in one call.
        /// </summary>
        [Flags]
        public enum MouseEventFlags
        {
            LeftDown = 0x0002,
            LeftUp = 0x0004
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MousePoint
        {
            public int X;
            public int Y;

            public MousePoint(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        private static extern bool setCursorPos(int x, int y);

        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        private static extern bool getCursorPos(out MousePoint point);

        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern void mouseEvent(int flags, int x, int y, int data, int extraInfo);

        public static void SetCursorPosition(int x, int y)
        {
            setCursorPos(x, y);
        }

        public static void SetCursorPosition(MousePoint point)
        {
            setCursorPos(point.X, point.Y);
        }

        public static MousePoint GetCursorPosition()
        {
            MousePoint point;
            // If GetCursorPos fails, (0, 0) is returned, so a MouseEvent that follows is sent at
            // the screen's top-left corner.
            return getCursorPos(out point) ? point : new MousePoint(0, 0);
        }

        /// <summary>
        /// The event happens at the cursor's current position.
        /// </summary>
        public static void MouseEvent(MouseEventFlags flags)
        {
            MousePoint position = GetCursorPosition();
            mouseEvent((int)flags, position.X, position.Y, 0, 0);
        }
    }
}
