/*
 * A command that sends the AppsFlyer session-start event with the reload index as its attempt
 * value. Init stores the index and returns the command, so it can be set up and run in one chain.
 */
using System.Collections.Generic;
using Glib.utils.commands;

namespace Brirerix.statistic.implementation.appsFlyerCmds
{
    public class AppsFlyerCmdAppSessionStart : ICommand
    {
        private int _reloadIndex;

        public ICommand Init(int reloadIndex)
        {
            _reloadIndex = reloadIndex;
            return this;
        }

        public void execute()
        {
            var dict = new Dictionary<string, string>();
            dict["af_attempt"]=_reloadIndex.ToString();
            AppsFlyer.trackRichEvent("af_session_start", dict);
        }
    }
}
