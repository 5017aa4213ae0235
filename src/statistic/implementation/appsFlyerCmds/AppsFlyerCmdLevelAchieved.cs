/*
 * Reports an af_level_achieved rich event to AppsFlyer with the level under af_level. Init sets
 * the level and returns this, and level 5 is sent as "5".
 */
using System.Collections.Generic;
using Glib.utils.commands;
using UnityEngine;

namespace Brirerix.statistic.implementation.appsFlyerCmds
{
    public class AppsFlyerCmdLevelAchieved : ICommand
    {
        private int _level;

        public ICommand Init(int level)
        {
            _level = level;
            return this;
        }

        public void execute()
        {
            var dict = new Dictionary<string, string>();
            dict["af_level"]=_level.ToString();
            AppsFlyer.trackRichEvent("af_level_achieved", dict);
        }
    }
}
