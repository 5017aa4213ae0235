/*
 * Loads one clan's data with a ComClan_GetData command and keeps the result in _clanData.
 * Validation configures the command with the rewrite flag, the clan id and the subclass's target
 * type, and completes when the command's Out fires. With clanId -1 it completes at once with no
 * data. While started, the data's updateSgn is forwarded to _dispatchUpdate, and with
 * useSubscription the data is registered with the subscription manager under behaviorKey. Stop and
 * reset undo both.
 */
using System;
using Mivotix.Di;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.subscription;
using Brirerix.modules.clan.com;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_ByData:ClanDataProvider_Base
    {
        [Inject]
        public ClanDataSubMng clanSubs;

        protected ClanData_Base _clanData;
        private ComClan_GetData _cmd;
        public ClanDataProvider_ByData():base()
        {
        }

        protected override void _validateDataAsync()
        {
            base._validateDataAsync();
            // No clan is selected, so validation completes without loading and _clanData stays as
            // it was.
            if (this.clanId != -1)
            {
                // A new command comes from the injector on each validation, so settings from an
                // earlier load do not carry over.
                this._cmd = (this.injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData);
                this._cmd.rewrite = this.rewrite;
                this._cmd.clanId = this.clanId;
                this._cmd.dataClass = this._targetClass();
                // addOnce, so one load completes validation just once.
                this._cmd.Out.addOnce(new Action<string>(this._onLoaded));
                this._cmd.execute();
                return;
            }
            this._validateDataAsyncComplete();
        }

        protected override void _resetValidateDataAsync()
        {
            // Cancels a load that is still running; _cmd may be null when nothing is pending.
            this._cmd?.reset();
            this._cmd = null;
        }

        protected override void _valideStartAsync()
        {
            base._valideStartAsync();
            // Hooks the data only after the base start, and only if a load has produced data.
            this._addDataSignal();
        }

        protected override void _stop()
        {
            // Unhooks before the base stop, which may clear validation when rewrite is set.
            this._removeDataSignal();
            base._stop();
        }

        protected override void _resetData()
        {
            // Unhooks while the reference is still held, since after nulling it the listeners
            // could no longer be reached.
            this._removeDataSignal();
            this._clanData = null;
            base._resetData();
        }

        private void _onLoaded(string key)
        {
            // Takes the data before dropping the command; the key argument is not used.
            this._clanData = this._cmd.clanData;
            this._cmd = null;
            this._validateDataAsyncComplete();
        }

        protected virtual Type _targetClass()
        {
            // Subclasses must override this with their data type, or any validation with a clan id
            // throws here.
            throw new Exception("Method should be override!");
        }

        protected virtual void _addDataSignal()
        {
            if (this._clanData != null)
            {
                // Data updates are forwarded through the provider's own update dispatch.
                this._clanData.updateSgn.add(new Action(this._dispatchUpdate));
                if (this.useSubscription)
                {
                    // Registers the data only when useSubscription is set, under this provider's
                    // behaviorKey.
                    this.clanSubs.addSub(this.behaviorKey, this._clanData);
                }
            }
        }

        protected virtual void _removeDataSignal()
        {
            if (this._clanData != null)
            {
                // Undoes both hooks from _addDataSignal for the data currently held.
                this.clanSubs.removeSub(this.behaviorKey, this._clanData);
                this._clanData.updateSgn.remove(new Action(this._dispatchUpdate));
            }
        }
    }
}
