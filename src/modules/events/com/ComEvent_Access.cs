/*
 * Asks the server to activate events, then writes the answer and the current server time into info
 * before completing.
 */
namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.modules.events.data;
    using Brirerix.net;
    using Brirerix.net.bridge;
    using System;
    using Mivotix.Di;

    public class ComEvent_Access : AsyncCommand
    {
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public IServerTime serverTime;
        public EventsMngStateInfo info;
        public bool isAccess;

        public ComEvent_Access()
        {
        }

        public override void execute()
        {
            base.execute();
            this.srv.Activate().addOnce(new Action<bool>(this._complete));
        }

        private void _complete(bool isAccess)
        {
            // A reply that arrives after the command has left processing is dropped, so info is
            // not overwritten.
            if (!this.in_proccess)
                return;
            this.isAccess = isAccess;
            this.info.isAccess = isAccess;
            this.info.timestampAccessed = this.serverTime.CurrentTime;
            this._execute_complete();
        }
    }
}
