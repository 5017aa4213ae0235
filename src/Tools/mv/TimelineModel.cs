/*
 * A timeline item made of frames, together with the ids of the symbols it uses. Frame access is
 * checked against framesCount rather than the array length, and label lookup scans the frames in
 * order. The largest symbol count of any frame is computed once and then cached.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using Asset;
using Glib.math;

namespace Tools.mv
{
    public class TimelineModel : Item
    {

        // Symbols IDs, in same order as symbols defined in this
        // timeline. Contains only symbols, images, masks
        // others like action and labels are not included into this table
        public int[] symbols;
        public TimelineFrame[] frames;
        public int framesCount;
        public Rectangle boundsMax = new Rectangle();

        // internal variables
        private int maxChildrenCount = -1;

        /// <summary>
        /// Returns null for any index outside 0 to framesCount-1, so a caller can pass -1 or an
        /// out-of-range value without causing an exception.
        /// </summary>
        public TimelineFrame GetFrame(int index)
        {
            if (index < 0 || index >= framesCount)
            {
                return null;
            }
            return frames[index];
        }

        public string GetFrameLabel(int frameIndex)
        {
            var frame = GetFrame(frameIndex);
            return frame != null ? frame.label : null;
        }


        /// <summary>
        /// A null label returns -1 at once. Otherwise the first frame whose label equals the
        /// argument wins, and frames with a null label never match. The value returned is the
        /// frame's stored index, not the loop position.
        /// </summary>
        public int GetFrameIndexForLabel(string label)
        {
            if (label == null)
            {
                return -1;
            }

            for (var i = 0; i < framesCount; i++)
            {
                var f = GetFrame(i);
                if (label.Equals(f.label))
                {
                    return f.index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Computed on the first call and cached, with -1 meaning not yet computed. For frames
        /// holding 2, 5 and 3 symbols it returns 5, and with no frames array it caches 0. Later
        /// changes to frames are not picked up.
        /// </summary>
        public int GetMaxChildrenCount()
        {
            if (maxChildrenCount == -1)
            {
                maxChildrenCount = 0;

                if (frames != null)
                {
                    foreach (var frame in frames)
                    {
                        if (frame.symbols.Length > maxChildrenCount)
                        {
                            maxChildrenCount = frame.symbols.Length;
                        }
                    }
                }
            }
            return maxChildrenCount;
        }

    }
}
