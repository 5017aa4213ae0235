using UnityEngine;

namespace Brirerix.Glib.web
{
    public static class FPSStatausBarAbstract
    {
        /// <summary>Frames per second of the last frame, from its unscaled duration.</summary>
        public static float Fps => Time.unscaledDeltaTime > 0f ? 1f / Time.unscaledDeltaTime : 0f;
    }
}
