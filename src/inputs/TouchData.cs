/*
 * Holds a mutable copy of one Unity touch: Set fills it from a Touch, and Reset, which the
 * constructor also runs, returns every field to defaults.
 */
using UnityEngine;

namespace Brirerix.inputs {
    public class TouchData {
        public Vector2 StartPosition;
        public int FingerId;
        public float DeltaTime;
        public int TapCount;
        public TouchPhase Phase;
        public Vector2 Position;
        public Vector2 DeltaPosition;
        
        public TouchData() {
            Reset();
        }
        
        /// <summary>
        /// Sets FingerId to -1 and Phase to Canceled rather than leaving them at their zero
        /// defaults.
        /// </summary>
        internal void Reset() {
            FingerId = -1;
            Position = Vector2.zero;
            DeltaPosition = Vector2.zero;
            Phase = TouchPhase.Canceled;
            DeltaTime = 0;
            TapCount = 0;
            StartPosition = Vector2.zero;
        }
        /// <summary>
        /// Copies every field except StartPosition, which keeps its previous value (zero after
        /// Reset); returns this so calls can be chained.
        /// </summary>
        public TouchData Set(Touch touch) {
            FingerId = touch.fingerId;
            Position = touch.position;
            DeltaPosition = touch.deltaPosition;
            Phase = touch.phase;
            DeltaTime = touch.deltaTime;
            TapCount = touch.tapCount;
            return this;
        }
    }
}
