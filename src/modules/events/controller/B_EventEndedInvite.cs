/*
 * Ended state for invite events. On start it makes sure final awards exist, asking the server to
 * convert them when none are stored yet. It keeps the result in the state info. When the base
 * class completes the finish, any non-empty award list is handed to the resource commands.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix.modules.events.data;
using IServ = Brirerix.net.bridge.INetBridge_Events;
using Brirerix.items;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.modules.events.controller {
    public class B_EventEndedInvite : B_EventEnded {

        [Inject]
        public IResourceCmds ResourceCmds;

        public B_EventEndedInvite(EventModel_Base model, EventStateInfo_Base stateInfo) : base(model, stateInfo) { }

        protected virtual EventModel_Invite _targetModel {
            get { return model as EventModel_Invite; }
        }

        protected virtual EventStateInfo_Invite _targetStateInfo {
            get { return stateInfo as EventStateInfo_Invite; }
        }

        protected override void _start() {
            base._start();

            // A null list means conversion has not happened yet. An existing list, even an empty
            // one, skips the server call.
            if (_targetStateInfo.finalAwards == null) {
                srv.InviteConvertAwards(id).addOnce(_finalAwardsConverted);
            } else {
                _collectAwards();
            }

        }

        void _collectAwards() {
        }

        void _onUIOpened() {
        }

        protected override void _finishComplete() {
            base._finishComplete();
            if (_targetStateInfo.finalAwards != null && _targetStateInfo.finalAwards.Count > 0) {
                // An empty or missing list sends nothing to ResourceCmds.
                ResourceCmds.Process(_targetStateInfo.finalAwards, false, true);
            }
        }

        void _uiClosed() {
            // Starts the base removal request, whose reply leads to _finishComplete and the award
            // processing above.
            _finishEvent();
        }

        void _finalAwardsConverted(bool isAccess, List<ItemPoint> awards) {
            if (!_inProccess) {
                return;
            }
            // On failure finalAwards stays null, so the next start of this state asks for
            // conversion again.
            if (isAccess) {
                _targetStateInfo.finalAwards = awards;
                _collectAwards();
            }
        }

        protected override void _stop() {
            base._stop();
        }
    }
}
