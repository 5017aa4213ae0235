/*
 * One frame of a timeline: its index, an optional label and hit frame, and the symbols placed in
 * it.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using Asset;
using Glib.math;

namespace Tools.mv
{
    public class TimelineFrame
    {

        public int index = -1;
        public HitFrame hitFrame;
        public String label;
        public TimelineSymbol[] symbols;
    }

}
