using Brirerix.marketing.core;

namespace Brirerix.marketing.appsFlyer
{
    /// <summary>
    /// Initializes marketing once; later Init calls do nothing.
    /// </summary>
    public class AppsLayerMarketingCmds : IMarketingCmds
    {
        private bool _isInited;
        
        public void Init()
        {
            if (_isInited)
                return;
            CmdInitAppsLayerAndroid cmdInitAppsLayerAndroid = new CmdInitAppsLayerAndroid();
            cmdInitAppsLayerAndroid.execute();
            _isInited = true;
        }
    }
}
