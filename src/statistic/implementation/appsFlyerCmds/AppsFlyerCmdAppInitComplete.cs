/*
 * Reports an af_login rich event to AppsFlyer with the attempt number under af_attempt. Init sets
 * the number and returns this, and attempt 2 is sent as "2".
 */
using System.Collections.Generic;
using Glib.utils.commands;
using UnityEngine;

namespace Brirerix.statistic.implementation.appsFlyerCmds
{
    public class AppsFlyerCmdAppInitComplete : ICommand
    {
        private int _attempt;

        public ICommand Init(int attempt)
        {
            _attempt = attempt;
            return this;
        }

        public void execute()
        {
            var dict = new Dictionary<string, string>();
            dict["af_attempt"]=_attempt.ToString();
            AppsFlyer.trackRichEvent("af_login", dict);
        }
    }
}
