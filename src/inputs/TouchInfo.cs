/*
 * Holds per-finger state that other code reads, refreshed each frame from TouchHelper's pooled
 * TouchData. UpdateTouchInfos copies every active and removed TouchData into the TouchInfo whose
 * array index equals its finger id. Update records in StateChange which of activity, phase,
 * position and tap count differ from the previous values. Fingers not listed in a frame keep all
 * their old fields, StateChange included.
 */
using UnityEngine;


namespace Brirerix.inputs
{
    public class TouchInfo
    {
        public Vector2 StartPosition = Vector2.zero;

        public StateChangeType StateChange = StateChangeType.None;

        /// <summary>
        /// Starting at Ended makes a new or reset instance inactive.
        /// </summary>
        public TouchPhase Phase = TouchPhase.Ended;

        public int FingerId;
        public bool IsUiTouch;

        public float DeltaTime;
        public int TapCount;

        public Vector2 Position;
        public Vector2 DeltaPosition;

        public bool IsIgnored;

        public Vector2 PhysicalPosition
        {
            get
            {
                return ScreenToPhysicalPostion(Position);
            }
        }

        public Vector2 PhysicalStartPosition
        {
            get { return ScreenToPhysicalPostion(StartPosition); }
        }

        /// <summary>
        /// Converts pixels to millimetres using the screen's dots per inch. For example, at 254
        /// dpi, 100 pixels becomes 100 / 254 * 25.4 = 10 mm.
        /// </summary>
        public static Vector2 ScreenToPhysicalPostion(Vector2 p)
        {
            return p * (1f / Screen.dpi * 25.4f);
        }

        /// <summary>
        /// Canceled counts as active here; TouchHelper rewrites canceled touches to Ended so they
        /// read as inactive.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return Phase != TouchPhase.Ended;
            }
        }

        public void Reset()
        {
            StateChange = StateChangeType.None;
            StartPosition = Vector2.zero;
            DeltaTime = 0;
            TapCount = 0;
            Phase = TouchPhase.Ended;
            Position = Vector2.zero;
            DeltaPosition = Vector2.zero;
            IsIgnored = false;
            IsUiTouch = false;
        }

        /// <summary>
        /// Flags are computed against the old values before these are overwritten. For example, a
        /// finger that was Moved at (10,10) and arrives Ended at (12,10) sets Active, Phase and
        /// Position, so StateChange is 1 | 2 | 4 = 7.
        /// </summary>
        public void Update(TouchData touchData)
        {
            StateChange = StateChangeType.None;
            bool active = touchData.Phase != TouchPhase.Ended;
            if (active != IsActive)
            {
                StateChange |= StateChangeType.Active;
            }
            if (touchData.Phase != Phase)
            {
                StateChange |= StateChangeType.Phase;
            }
            if (touchData.Position != Position)
            {
                StateChange |= StateChangeType.Position;
            }
            if (touchData.TapCount != TapCount)
            {
                StateChange |= StateChangeType.TapCount;
            }

            Phase = touchData.Phase;
            StartPosition = touchData.StartPosition;
            FingerId = touchData.FingerId;
            Position = touchData.Position;
            DeltaPosition = touchData.DeltaPosition;
            Phase = touchData.Phase;
            DeltaTime = touchData.DeltaTime;
            TapCount = touchData.TapCount;
            // IsIgnored and IsUiTouch are cleared only when a touch begins or ends, so whatever
            // other code sets on them lasts for the rest of that touch.
            if (Phase == TouchPhase.Ended || Phase == TouchPhase.Began)
            {
                IsIgnored = false;
                IsUiTouch = false;
            }
        }

        /// <summary>
        /// The array is indexed by finger id, so it needs at least TouchHelper.MaxFingers entries.
        /// Removed touches are applied after active ones.
        /// </summary>
        public static void UpdateTouchInfos(TouchInfo[] array, TouchHelper touchHelper)
        {
            var active = touchHelper.ActiveTouches;
            var removed = touchHelper.RemovedTouches;
            for (int i = 0, count = active.Count; i < count; i++)
            {
                var data = active[i];
                var info = array[data.FingerId];
                info.Update(data);
            }
            for (int i = 0, count = removed.Count; i < count; i++)
            {
                var data = removed[i];
                var info = array[data.FingerId];
                info.Update(data);
            }
        }

        /// <summary>
        /// Each value is a single bit, so several changes can be combined in one StateChange.
        /// </summary>
        [System.Flags]
        public enum StateChangeType
        {
            None = 0,

            Active = 1,
            Phase = 2,
            Position = 4,

            TapCount = 8,
        }
    }
}
