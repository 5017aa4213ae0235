namespace DefaultNamespace
{
    public class AppsLayerMarketingCmds : IMarketingCmds
    {
        private bool _isInited;

        public void Init()
        {
            if(_isInited)
                return;
            var cmdInit = new CmdInitAppsLayerAndroid();
            cmdInit.execute();
            _isInited = true;
        }
    }
}
