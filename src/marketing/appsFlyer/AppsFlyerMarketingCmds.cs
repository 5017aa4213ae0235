/*
 * Runs CmdInitAppsFlyerAndroid once; the flag is set only after it executes, so if execute throws,
 * a later call runs it again.
 */
using Brirerix.marketing.core;

namespace Brirerix.marketing.appsFlyer
{
    public class AppsFlyerMarketingCmds : IMarketingCmds
    {
        private bool _isInited;
        
        public void Init()
        {
            if (_isInited)
                return;
            CmdInitAppsFlyerAndroid cmdInitAppsFlyerAndroid = new CmdInitAppsFlyerAndroid();
            cmdInitAppsFlyerAndroid.execute();
            _isInited = true;
        }
    }
}
