/*
 * Handles one log entry: it stores the entry in LogProxy, prints it to the Unity console and then
 * dispatches it on LogSignals.LogInvoked. Init must be called before execute, and it returns the
 * command for chaining.
 */
using Glib.utils.commands;
using Brirerix.logSystem.data;
using Brirerix.statistic.core.data;
using UnityEngine;

namespace Brirerix.logSystem.commands
{
    public class CmdLogInvoker : ICommand
    {
        private StatLogInfo _info;
        private LogSignals _signals;
        private LogProxy _proxy;

        public ICommand Init(StatLogInfo info, LogSignals signals, LogProxy proxy)
        {
            _proxy = proxy;
            _signals = signals;
            _info = info;
            return this;
        }

        public void execute()
        {
            // Storing before dispatch means listeners already find this entry in LogProxy.
            _proxy.Add(_info);
            printData();
            _signals.LogInvoked.dispatch(_info);
        }

        /// <summary>
        /// Output never uses Debug.LogError, so printing does not feed back into
        /// ServiceUnknownErrors, which only handles Error and Exception messages.
        /// </summary>
        private void printData()
        {
            if (_info.Prefix == BrirerixLogPrefix.AppLog)
            {
                // AppLog codes 12 and 13, the LoadBundleError and LoadAssetError values, are
                // printed as warnings and skip the coloured output below.
                if (_info.LogCode == 13 || _info.LogCode == 12)
                {
                    Debug.LogWarning("CmdLogInvoker::" + _info);
                    return;
                }
            }

            if (_info.IsLog())
            {
                Debug.Log("<color=blue>CmdLogInvoker::" + _info + "</color>");
            }
            else if (_info.IsError())
            {
                Debug.Log("<color=red>CmdLogInvoker::" + _info + "</color>");
            }
            else
            {
                Debug.Log("<color=cyan>CmdLogInvoker::" + _info + "</color>");
            }
        }
    }
}
