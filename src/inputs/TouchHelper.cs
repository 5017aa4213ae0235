/*
 * Tracks touches reported by an IInputManager from frame to frame, keeping pooled TouchData
 * entries in three lists: touches that began this frame, touches still down, and touches that
 * ended or are no longer reported. Update must run once per frame. It swaps the active and removed
 * lists and moves each reported finger's entry from last frame's active list into the new one.
 * Anything not carried over is left as removed with phase Ended. Removed entries return to the
 * pool at the start of the next Update, so a reference to one is only good for one frame.
 */
using System.Collections.Generic;
using Brirerix.Glib.utils;
using Glib.utils;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.inputs
{
    public class TouchHelper
    {
        /// <summary>
        /// Update skips any touch whose fingerId is this value or higher, so stored finger ids are
        /// always 0 to 7.
        /// </summary>
        public const int MaxFingers = 8;
        public Signal UpdateSignal { get; } = new Signal();

        /// <summary>
        /// These two lists trade places on every Update, so read them through the properties each
        /// frame rather than caching the list objects.
        /// </summary>
        private List<TouchData> _activeTouches = new List<TouchData>(16);
        private List<TouchData> _removedTouches = new List<TouchData>(16);

        private readonly List<TouchData> _newTouches = new List<TouchData>(16);
        private readonly GenericPool<TouchData> _touchDataPool = new GenericPool<TouchData>(32);

        public List<TouchData> NewTouches
        {
            get { return _newTouches; }
        }

        public List<TouchData> ActiveTouches
        {
            get { return _activeTouches; }
        }

        public List<TouchData> RemovedTouches
        {
            get { return _removedTouches; }
        }

        /// <summary>
        /// Trace for one finger: on Began it takes a pooled entry, sets StartPosition and appears
        /// in NewTouches and ActiveTouches. On Moved the same entry moves into the new active list.
        /// On Ended it is updated in place and stays in RemovedTouches. On the following Update it
        /// goes back to the pool.
        /// </summary>
        public void Update(IInputManager inputManager)
        {
            _newTouches.Clear();

            int count = inputManager.TouchesCount;
            List<TouchData> removedTouches = _removedTouches;
            List<TouchData> activeTouches = _activeTouches;

            if (removedTouches.Count > 0)
            {
                // Last frame's removed entries are released before their list is reused, so no
                // list ever holds an entry that is also in the pool.
                _touchDataPool.Release(removedTouches);
            }
            removedTouches.Clear();

            // After the swap, the emptied list collects this frame's active touches and last
            // frame's active list becomes the removed list. Whatever is still in it after the loop
            // counts as removed.
            _activeTouches = removedTouches;
            _removedTouches = activeTouches;

            for (int i = 0; i < count; i++)
            {
                Touch t = inputManager.GetTouch(i);
                if (t.fingerId >= MaxFingers)
                {
                    continue;
                }
                int touchIndex = indexOfTouch(activeTouches, t.fingerId);

                TouchData data;
                if (touchIndex == -1)
                {
                    data = _touchDataPool.Get();
                }
                else
                {
                    // An ending finger is updated where it is and left in the previous list, which
                    // is now the removed list.
                    if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                    {
                        activeTouches[touchIndex].Set(t);
                        continue;
                    }
                    // Taking the entry out of the previous list keeps it from being reported as
                    // removed.
                    data = activeTouches.FastRemove(touchIndex);
                }
                data.Set(t);
                if (data.Phase == TouchPhase.Began)
                {
                    // StartPosition is set only on Began, so it keeps the first position for the
                    // whole touch.
                    data.StartPosition = data.Position;
                    _newTouches.Add(data);
                }
                _activeTouches.Add(data);
            }

            // Fingers no longer reported, and those that reported Ended or Canceled, all end up
            // with phase Ended here. TouchInfo.IsActive relies on this to see the release.
            for (int i = 0, c = activeTouches.Count; i < c; i++)
            {
                activeTouches[i].Phase = TouchPhase.Ended;
            }
            // The signal fires only when some touch is active or was removed this frame.
            if (_activeTouches.Count > 0 || _removedTouches.Count > 0)
            {
                UpdateSignal.dispatch();
            }
        }

        public TouchData GetActiveTouch(int fingerId)
        {
            for (int i = 0, c = _activeTouches.Count; i < c; i++)
            {
                TouchData t = _activeTouches[i];
                if (t.FingerId == fingerId)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first active touch of any other finger, or null when no other finger is
        /// down.
        /// </summary>
        public TouchData GetActiveTouchNotUnderFinger(int fingerId)
        {
            for (int i = 0, c = _activeTouches.Count; i < c; i++)
            {
                TouchData t = _activeTouches[i];
                if (t.FingerId != fingerId)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Active touches are searched before removed ones, so a finger found in both lists yields
        /// its active entry.
        /// </summary>
        public TouchData GetTouchData(int fingerId)
        {
            for (int i = 0, c = _activeTouches.Count; i < c; i++)
            {
                TouchData t = _activeTouches[i];
                if (t.FingerId == fingerId)
                {
                    return t;
                }
            }

            for (int i = 0, c = _removedTouches.Count; i < c; i++)
            {
                TouchData t = _removedTouches[i];
                if (t.FingerId == fingerId)
                {
                    return t;
                }
            }
            return null;
        }

        public bool HasRemovedTouch(int fingerId)
        {
            for (int i = 0, c = _removedTouches.Count; i < c; i++)
            {
                TouchData t = _removedTouches[i];
                if (t.FingerId == fingerId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when no entry has the finger id.
        /// </summary>
        private static int indexOfTouch(List<TouchData> touches, int fingerId)
        {
            for (int i = 0, c = touches.Count; i < c; i++)
            {
                TouchData t = touches[i];
                if (t.FingerId == fingerId)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
