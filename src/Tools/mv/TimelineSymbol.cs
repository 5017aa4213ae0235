/*
 * One placed symbol in a timeline frame: which symbol it shows, its alpha, layer, 2D affine
 * transform, link string and mask settings.
 */
using UnityEngine;

using UnityEngine.UI;
using Asset;
using Glib.math;

namespace Tools.mv
{
    public class TimelineSymbol
    {
        public int id = -1;
        public int symbol = -1;
        public float alpha = 1.0f;
        public int layer;
        public Affine2 matrix = new Affine2();
        public string link;
        public bool isMask;

        public int maskIndex = -1;

        /// <summary>
        /// True only for a symbol that is not a mask itself and whose mask index is 0 or more.
        /// </summary>
        public bool HasMask()
        {
            return !isMask && maskIndex >= 0;
        }

        /// <summary>
        /// Builds a new symbol field by field. The matrix goes through set on the copy's own
        /// Affine2 instance, so the copy does not share the original's matrix reference.
        /// </summary>
        public TimelineSymbol copy()
        {
            var copy = new TimelineSymbol();
            copy.id = id;
            copy.symbol = symbol;
            copy.alpha = alpha;
            copy.layer = layer;
            copy.matrix.set(matrix);
            copy.link = link;
            copy.isMask = isMask;
            copy.maskIndex = maskIndex;
            return copy;
        }
    }
}
