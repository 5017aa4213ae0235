/*
 * Sends a plain-text diagnostic report as a GET request to the hook URL from Settings. The report
 * lists platform and user ids, app init state, build version, server time delta, level and
 * resources, frame rate and device. It ends with the message and stack trace given to Init.
 */
using Glib.utils.commands;
using Brirerix;
using Brirerix.Glib.web;
using Brirerix.gui.debug;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.logSystem.commands
{
    public class CmdSendToSlack : ICommand
    {
        private string _str;
        [Inject] public UserProxy Proxy;
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public model.proxy.LevelsProxy LevelsProxy;
        [Inject] public AppProxy AppProxy;
        [Inject] public IServerTime servertime;

        

        private string _stackTrace;
        public int T = 123;

        public CmdSendToSlack Init(string str, string stackTrace)
        {
            _stackTrace = stackTrace;
            _str = str;
            return this;
        }

        public void execute()
        {
            string message = string.Format("Platform={0} Pid={1} GID={2} AppInited={3} ",
                Proxy.Pid.PlatformType, Proxy.Pid.Uid, Proxy.Gid, AppProxy.InitAppComplete);

            // The version is built from the branch key and the four index fields of Settings,
            // joined by dots.
            message += string.Format("{0} Version {1}.{2}.{3}.{4}\n", Settings.branch_key, Settings.major_index, Settings.minor_index, Settings.revision_index, Settings.build_index);

            message += string.Format("Future={0} Level={1}, xp={2}, coins={3}, diamonds={4}\n",
                servertime.DeltaTime,LevelsProxy.Level, ResourceProxy.RealStore.Xp, ResourceProxy.RealStore.Coins, ResourceProxy.RealStore.Diamonds);

            message += string.Format("fps={0}, {1} {2} {3}\n", FPSStatausBarAbstract.Fps,
                SystemInfo.deviceName, SystemInfo.deviceType, SystemInfo.operatingSystem);

            // The message and stack trace sections are appended only when they are non-empty, each
            // under its own dashed separator line.
            if (string.IsNullOrEmpty(_str) == false)
            {
                message += "\n---------------------Message--------------------------\n";
                message += _str;
            }

            if (string.IsNullOrEmpty(_stackTrace) == false)
            {
                message += "\n-----------------------StackTrace------------------------\n";
                message += _stackTrace;
            }

            // The whole report is URL-escaped and passed as the message query parameter; the
            // request's result is not awaited or checked here.
            string url = string.Format("{0}?message={1}", Settings.slack_hook_url,
                UnityEngine.Networking.UnityWebRequest.EscapeURL(message));
            IWebRequest www = WebRequestBuidler.Get(url, true);
            www.SendWebRequest();
        }
    }
}
