/*
 * Waits for the clans manager to be ready, then runs the subclass hook _initComplete and fires
 * initSgn. init either finishes at once or subscribes once to the ready signal. destroy drops that
 * subscription, clears initSgn and calls the subclass hook _destroy, and repeated calls after the
 * first do nothing.
 */
using System;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanClientsDataProvider_Base
    {
        [Inject]
        public ClansMng clans;

        /// <summary>
        /// Created only when initSgn is read, so a provider that nobody listens to dispatches
        /// nothing.
        /// </summary>
        private Signal _initSgn;
        private bool _destroyed;

        public ClanClientsDataProvider_Base()
        {
        }

        public Signal initSgn
        {
            get
            {
                if (this._initSgn == null)
                {
                    this._initSgn = new Signal();
                }
                return this._initSgn;
            }
        }

        public bool destroyed
        {
            get
            {
                return this._destroyed;
            }
        }

        public void init()
        {
            // When the module is already ready, completion runs at once instead of waiting on the
            // ready signal.
            if (this.clans.ModuleState == ModuleStates.Ready)
            {
                this._clansAccessed();
                return;
            }
            this.clans.ReadySignal.addOnce(new Action(this._clansAccessed));
        }

        private void _clansAccessed()
        {
            // The subclass hook runs before the dispatch, so listeners see a provider that has
            // already wired its own signals.
            this._initComplete();
            // Nobody has read initSgn, so there is no one to notify.
            if (this._initSgn == null)
            {
                return;
            }
            this._initSgn.dispatch();
        }

        protected virtual void _initComplete()
        {
        }

        public void destroy()
        {
            // Guards against a second destroy calling the subclass _destroy again.
            if (this._destroyed)
            {
                return;
            }
            this._destroyed = true;
            // Drops a pending ready subscription so that a destroyed provider is not completed
            // later.
            this.clans.ReadySignal.remove(new Action(this._clansAccessed));
            if (this._initSgn != null)
            {
                this._initSgn.removeAll();
            }
            // After destroy, reading initSgn builds a new signal with no listeners.
            this._initSgn = null;
            this._destroy();
        }

        protected virtual void _destroy()
        {
        }
    }
}
