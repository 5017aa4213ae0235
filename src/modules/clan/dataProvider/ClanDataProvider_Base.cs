/*
 * Async data provider for one clan, built on B_AsyncData. When clanId, useSubscription or rewrite
 * actually changes, it clears the base _data_validated flag. clanId starts at -1, meaning no clan.
 */
using Mivotix.Di;
using Glib.behavior;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_Base:B_AsyncData
    {
        private bool _useSubscription;
        private bool _rewrite;
        private int _clanId = -1;
        public ClanDataProvider_Base():base()
        {
        }

        public bool useSubscription
        {
            get
            {
                return this._useSubscription;
            }
          set
            {
                // Assigning the current value keeps the existing validation; only a real change
                // clears it.
                if (this._useSubscription == value)
                {
                    return;
                }
                this._useSubscription = value;
                this._data_validated = false;
            }
        }

        public bool rewrite
        {
            get
            {
                return this._rewrite;
            }
          set
            {
                // Same rule as useSubscription: only a real change clears the validated flag.
                if (this._rewrite == value)
                {
                    return;
                }
                this._rewrite = value;
                this._data_validated = false;
            }
        }

        public int clanId
        {
            get
            {
                return this._clanId;
            }
          set
            {
                // For example, moving from clan 5 to clan 7 clears the flag, while setting 5 again
                // does not.
                if (this._clanId == value)
                {
                    return;
                }
                this._clanId = value;
                this._data_validated = false;
            }
        }

        public bool destroyed
        {
            get
            {
                // Reads the base class state string rather than keeping a flag of its own.
                return this.state == "destroyed";
            }
        }

        protected override void _stop()
        {
            // With rewrite on, stopping clears the validated flag before the base stop runs, so a
            // later start does not find the data marked validated.
            if (this._rewrite)
            {
                this._data_validated = false;
            }
            base._stop();
        }
    }
}
