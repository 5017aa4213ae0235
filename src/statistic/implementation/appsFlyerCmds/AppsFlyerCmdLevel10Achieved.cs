/*
 * A command that sends the AppsFlyer level-10 event, with its level value fixed at the string
 * "10", each time it is executed.
 */
using System.Collections.Generic;
using Glib.utils.commands;

namespace Brirerix.statistic.implementation.appsFlyerCmds
{
    public class AppsFlyerCmdLevel10Achieved : ICommand
    {
        public void execute()
        {
            var dict = new Dictionary<string, string>();
            dict["af_level"]="10";
            AppsFlyer.trackRichEvent("af_level_10_achieved", dict);
        }
    }
}
