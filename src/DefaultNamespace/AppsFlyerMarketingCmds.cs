/*
 * Runs the Android AppsFlyer init command at most once per instance, using a flag set after the
 * command runs.
 */
namespace DefaultNamespace
{
    public class AppsFlyerMarketingCmds : IMarketingCmds
    {
        private bool _isInited;

        public void Init()
        {
            if(_isInited)
                return;
            var cmdInit = new CmdInitAppsFlyerAndroid();
            cmdInit.execute();
            _isInited = true;
        }
    }
}
