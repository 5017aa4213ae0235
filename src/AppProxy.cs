/*
 * Holds app-wide social and error-report URLs plus a progress-phase key, and decides whether two
 * specific error codes should lead to a silent reload. Both the pause state and the frame of the
 * last pause change are read live from AppData.Application on each access.
 */
using Brirerix;

namespace Brirerix
{
    using UnityEngine;
    using Brirerix.app;
    using Brirerix.confs;
    using Brirerix.logSystem.data;
    using global::Glib.commands;

    public class AppProxy
    {
        public string ErrorReportUrlRu;
        public string ErrorReportUrlEn;
        public bool InitAppComplete = false;
        public string SocVk;
        public string SocFacebookUrl;
        public string SocInstagramUrl;
        public ProgressPhaseKey CurrentProccesKey;


        public bool IsActive
        {
            get { return !AppData.Application.IsPaused; }
        }

        public int FrameChanged
        {
            get { return AppData.Application.AppPauseChangeFrame; }
        }

        /// <summary>
        /// Only the pairs Empty/1400 and ServerError/101 can return true. Each does so while
        /// paused, or when the pause state changed this frame or the one before. For example, a
        /// change at frame 500 gives true at frames 500 and 501 and false at 502.
        /// </summary>
        public bool NeedSilentReloadApp(BrirerixLogPrefix prefix, int code)
        {
            if (prefix == BrirerixLogPrefix.Empty && code == 1400)
            {
                return AppData.Application.IsPaused ||
                       FrameChanged == Time.frameCount ||
                       FrameChanged == Time.frameCount - 1;
            }

            if (prefix == BrirerixLogPrefix.ServerError && code == 101)
            {
                return AppData.Application.IsPaused ||
                       FrameChanged == Time.frameCount ||
                       FrameChanged == Time.frameCount - 1;
            }

            return false;
        }
    }



}
