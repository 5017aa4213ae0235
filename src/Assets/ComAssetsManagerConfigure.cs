/*
 * Creates a ComAssetsConfigurate and starts it on the application's Update signal. Init must
 * supply the signals before Execute reads them.
 */
using Brirerix.app;
using Brirerix.Glib.assets;
using Brirerix.controller;

namespace Brirerix.assets
{
    public class ComAssetsManagerConfigure
    {
        private AppSignals _signals;
        private ComAssetsConfigurate _com;

        public ComAssetsManagerConfigure()
        {

        }

        public ComAssetsManagerConfigure Init(AppSignals signals)
        {
            _signals = signals;
            return this;
        }

        public void Execute()
        {
            _com = new ComAssetsConfigurate();
            _com.Start(_signals.Update);
        }
    }
}
