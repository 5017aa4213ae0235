/*
 * Base for commands that drive the shared Google auth instance. Proxy and Signals return null
 * until the instance is initialised, and IsAvaible needs both initialisation and the proxy's
 * availability flag. Subclasses check these properties before they subscribe to anything.
 */
using Brirerix.Glib.google.auth;

namespace Brirerix.controller.google
{
    public abstract class CmdGoogleBase
    {
        public abstract void Execute();

        protected GoogleAuthProxy Proxy
        {
            get { return this.IsInited ? GoogleAuthInstance.Instance.Proxy : null; }
        }

        protected GoogleAuthSignals Signals
        {
            get { return this.IsInited ? GoogleAuthInstance.Instance.Signals : null; }
        }

        protected GoogleAuthInstance Instance
        {
            get { return GoogleAuthInstance.Instance; }
        }

        protected bool IsInited
        {
            get { return GoogleAuthInstance.IsInited(); }
        }

        protected bool IsAvaible
        {
            get { return IsInited && Proxy.IsAvailble; }
        }
    }
}
