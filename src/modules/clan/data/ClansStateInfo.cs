/*
 * Holds the local player's clan state: the access flag, the activation and update timestamps, the
 * current clan id, and the containers for invites, requests, news, hearts and helps. The
 * containers are created with the object and exposed only through getters. Every caller therefore
 * shares the same instances for as long as this object lives. A real change to clanId fires
 * clanUpdateSgn, and that signal is created the first time it is read.
 */
using Mivotix.Di;
using org.osflash.signals;
using Brirerix.items;

namespace Brirerix.modules.clan.data
{
    public class ClansStateInfo : IAccessableInfo
    {
        private bool _isAccess;
        private int _timestampActivate;
        
        /// <summary>
        /// -1 means the player is in no clan; inClan and the setter both test against this value.
        /// </summary>
        private int _clanId = -1;

        private int _timestampUpdate;
        /// <summary>
        /// Stays null until clanUpdateSgn is first read, so changes to clanId before that notify
        /// nobody.
        /// </summary>
        private Signal _clanUpdateSgn;

        /// <summary>
        /// These containers are built inline and never reassigned, so references handed out by the
        /// getters stay valid.
        /// </summary>
        private ClanDataClientRequests _requests = new ClanDataClientRequests();
        private ClanDataClientInvites _invites = new ClanDataClientInvites();
        private ClanDataClientNews _news = new ClanDataClientNews();

        private ClanHeartsStateInfo _hearts = new ClanHeartsStateInfo();
        private ClanHelpStateInfo _helpsInfo = new ClanHelpStateInfo();


        public ClansStateInfo()
        {
        }

        public virtual bool isAccess
        {
            get
            {
                return this._isAccess;
            }
          set
            {
                this._isAccess = value;
            }
        }

        public virtual int timestampActivate
        {
            get
            {
                return this._timestampActivate;
            }
          set
            {
                this._timestampActivate = value;
            }
        }

        public virtual int clanId
        {
            get
            {
                return this._clanId;
            }
          set
            {
                // Setting the current value again does nothing, so listeners hear only real
                // changes. Going from -1 to 42 dispatches, while setting 42 a second time does
                // not.
                if (value == this._clanId)
                {
                    return;
                }
                this._clanId = value;
                // Skips the dispatch when no one has read clanUpdateSgn yet.
                if (this._clanUpdateSgn != null)
                {
                    this._clanUpdateSgn.dispatch();
                }
            }
        }

        public virtual bool inClan
        {
            get
            {
                // Any id other than -1 counts as membership, including 0.
                return this._clanId != -1;
            }
        }

        public virtual Signal clanUpdateSgn
        {
            get
            {
                // Created on demand, so the setter and this getter must both allow for a null
                // field.
                if (this._clanUpdateSgn == null)
                {
                    this._clanUpdateSgn = new Signal();
                }
                return this._clanUpdateSgn;
            }
        }

        public virtual ClanDataClientInvites invites
        {
            get
            {
                return this._invites;
            }
        }

        public virtual ClanDataClientRequests requests
        {
            get
            {
                return this._requests;
            }
        }

        public virtual ClanDataClientNews news
        {
            get
            {
                return this._news;
            }
        }

        public virtual ClanHeartsStateInfo hearts
        {
            get
            {
                return this._hearts;
            }
        }

        public virtual ClanHelpStateInfo helpsInfo
        {
            get
            {
                return this._helpsInfo;
            }
        }
        
        public virtual int timestampUpdate
        {
            get
            {
                return this._timestampUpdate;
            }
          set
            {
                this._timestampUpdate = value;
            }
        }
    }
}
