/*
 * Holds an RGB outline color, white by default. It is passed on as a Vector4 whose fourth
 * component is always 0.
 */
namespace Brirerix.animations.view {
    using UnityEngine;

    public class OutlineEffect {
        
        /// <summary>
        /// A single shared instance, so changing its fields affects every place that uses Default.
        /// </summary>
        public static OutlineEffect Default = new OutlineEffect();

        public float r = 1;
        public float g = 1;
        public float b = 1;

        public OutlineEffect() {}

        public OutlineEffect(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public Vector4 ToVector4() {
            return new Vector4(this.r, this.g, this.b, 0);
        }
    }
}
