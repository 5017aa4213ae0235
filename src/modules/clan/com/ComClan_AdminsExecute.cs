/*
 * Base command for clan actions that need the player to hold a given status in their clan.
 * _execute runs a ComClan_GetData for the clan's ClanData_UserStatus. When that answers, the
 * player's status is checked by _isValidateStatus, which by default accepts only 10. On a pass,
 * the subclass's _handle runs; the subclasses here send a server call answered by _complete, which
 * records isAccess and completes or ends with an error.
 */
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.userData;
using System;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
    public class ComClan_AdminsExecute : ComClanIsClanned
    {
        [Inject] public INetBridge_Clans srv;
        [Inject] public IInjector injector;
        [Inject] public UserProxy UserProxy;

        //---------------------------
        // OUTPUT
        //---------------------------

        public bool isAccess;

        protected ClanData_UserStatus _status;
        private ComClan_GetData _com;

        //---------------------------

        public ComClan_AdminsExecute() : base()
        {
        }

        protected override void _execute()
        {
            _com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
            _com.clanId = clans.stateInfo.clanId;
            _com.dataClass = typeof(ClanData_UserStatus);
            _com.Out.addOnce(_dataInit);
            _com.execute();
        }

        /// <summary>
        /// The output key is not checked; only the loaded data decides what happens next.
        /// </summary>
        private void _dataInit(string key)
        {
            _status = _com.clanData as ClanData_UserStatus;
            // _com is cleared so that reset does not reset a command that has already answered.
            _com = null;

            // Missing or wrongly typed data gives status 0, which fails the default check.
            var status = _status?.getUserStatus(UserProxy.Gid) ?? 0;

            if (_isValidateStatus(status))
            {
                _handle();
            } else
            {
                _execute_complete(OUT_ERROR);
            }
        }

        protected virtual bool _isValidateStatus(int status)
        {
            return status == 10;
        }

        protected virtual void _handle()
        {
            // Subclasses must replace this; the base version throws.
            throw new Exception("Method should be override!");
        }

        protected virtual void _complete(bool isAccess)
        {
            if (!in_proccess) return;
            this.isAccess = isAccess;
            if(isAccess)
            {
                _execute_complete();
            } else
            {
                _execute_complete(OUT_ERROR);
            }
        }

        public override void reset()
        {
            base.reset();
            if (_com == null) return;
            _com.reset();
            _com = null;
        }
    }
}
