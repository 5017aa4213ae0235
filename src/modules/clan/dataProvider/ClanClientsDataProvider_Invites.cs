/*
 * Exposes the player's clan invites from the clans manager state. It relays the invites
 * container's ADD and REMOVE signals as its own addSgn and removeSgn, each carrying the invite id.
 * Each relay signal is created the first time it is read and hooked to the container right away.
 * _initComplete hooks again any relay that existed before init, and _destroy unhooks and clears
 * both. Every lookup goes through null-conditional steps, so the data getters return null while
 * the manager has no state.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;
using org.osflash.signals;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanClientsDataProvider_Invites : ClanClientsDataProvider_Base
    {
        private Signal<int> _addSgn;
        private Signal<int> _removeSgn;
        public ClanClientsDataProvider_Invites() : base()
        {
        }

        /// <summary>
        /// Null while the clans manager has no stateInfo; every other member reaches the container
        /// through this getter.
        /// </summary>
        public virtual ClanDataClientInvites invitesData
        {
            get
            {
                return this.clans.stateInfo?.invites;
            }
        }

        public virtual Dictionary<int, ClanClientInvite> invites
        {
            get
            {
                // The dictionary keyed by invite id, or null when there is no container.
                return this.invitesData?.invites;
            }
        }

        public virtual Signal<int> addSgn
        {
            get
            {
                // Creating and hooking the relay together means that reading addSgn is enough to
                // start receiving invite additions.
                if (this._addSgn == null)
                {
                    this._addSgn = new Signal<int>();
                    this._initAddedSignal();
                }
                return this._addSgn;
            }
        }

        public virtual Signal<int> removeSgn
        {
            get
            {
                // Like addSgn, the first read creates the relay and subscribes it to the
                // container's REMOVE signal.
                if (this._removeSgn == null)
                {
                    this._removeSgn = new Signal<int>();
                    this._initRemovedSignal();
                }
                return this._removeSgn;
            }
        }

        public virtual ClanClientInvite getInvite(int inviteId)
        {
            // Null when there is no container; otherwise whatever the container returns for that
            // id.
            return this.invitesData?.getInvite(inviteId);
        }

        /// <summary>
        /// A relay read before the module was ready may have found no container to hook, so hooking
        /// runs again here once the state is available.
        /// </summary>
        protected override void _initComplete()
        {
            base._initComplete();
            this._initAddedSignal();
            this._initRemovedSignal();
        }

        /// <summary>
        /// Each relay is unhooked from the current container, stripped of its own listeners and set
        /// to null, so later container events stop at the null checks.
        /// </summary>
        protected override void _destroy()
        {
            base._destroy();
            if (this._addSgn != null)
            {
                ClanDataClientInvites data = this.invitesData;
                data?.ADD.remove(new Action<int>(this._onAdded));
                this._addSgn.removeAll();
                this._addSgn = null;
            }
            if (this._removeSgn != null)
            {
                ClanDataClientInvites data = this.invitesData;
                data?.REMOVE.remove(new Action<int>(this._onRemoved));
                this._removeSgn.removeAll();
                this._removeSgn = null;
            }
        }

        private void _initAddedSignal()
        {
            // Does nothing until someone has read addSgn, so the container gets no listener that
            // nobody needs.
            if (this._addSgn == null)
            {
                return;
            }
            ClanDataClientInvites data = this.invitesData;
            data?.ADD.add(new Action<int>(this._onAdded));
        }

        private void _onAdded(int inviteId)
        {
            // After destroy the relay is null, so late events are dropped here.
            if (this._addSgn == null)
            {
                return;
            }
            this._addSgn.dispatch(inviteId);
        }

        private void _initRemovedSignal()
        {
            // Subscribes only once removeSgn has been read.
            if (this._removeSgn == null)
            {
                return;
            }
            ClanDataClientInvites data = this.invitesData;
            data?.REMOVE.add(new Action<int>(this._onRemoved));
        }

        private void _onRemoved(int inviteId)
        {
            // Drops removal events that arrive after destroy.
            if (this._removeSgn == null)
            {
                return;
            }
            this._removeSgn.dispatch(inviteId);
        }
    }
}
