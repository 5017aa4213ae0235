/*
 * Hires the den position selected by `index`. The den must be unlocked, have init state 0, and
 * have a current state of DenState_Undefined. The position's cost goes through CheckAndBuy, which
 * is handed `_hire` as its callback. `_hire` locks the module under "native" and sends the server
 * request. On a successful reply the cost is processed, the hire is recorded and the den moves to
 * state 1.
 */
using Glib.utils.commands;
using Brirerix.modules.cmds;
using Brirerix.modules.den.data;
using Brirerix.modules.den.states;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.den.cmds
{
    public class CmdDenHire : CmdDenBase, ICommand
    {
        [Inject]
        public DenModule denModule;

        [Inject]
        public GameModuleCmds GameModuleCmds;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public INetBridge_Den srv;

        [Inject]
        public IServerTime timer;

        /// <summary>
        /// Must be set before execute, since it picks the position both for the cost check and in
        /// the reply.
        /// </summary>
        public int index = -1;

        public virtual void execute()
        {
            if (this.denModule.IsLocked || this.denModule.initInfo.state != (byte) 0)
            {
                return;
            }
            DenState_Undefined denState_Undefined = this.denModule.currentState as DenState_Undefined;
            if (denState_Undefined == null)
            {
                return;
            }
            DenHireInfo denHireInfo = this.denModule.currentHireInfo;
            DenHirePosInfo denHirePosInfo = ((denHireInfo == null) ? null : denHireInfo.getHire(this.index));
            if (denHirePosInfo != null)
            {
                this.ResourceCmds.CheckAndBuy(denHirePosInfo.cost, Brirerix.controller.storage.NERTypes.DEN_HIRE, new System.Action(this._hire), null);
            }
        }

        private void _hire()
        {
            this.GameModuleCmds.LockModule(this.denModule, true, "native");
            // addOnce attaches hireComplete to this request's reply only.
            this.srv.Hire(this.index).addOnce(new System.Action<bool>(this.hireComplete));
        }

        private void hireComplete(bool isAccess)
        {
            DenHireInfo denHireInfo = this.denModule.currentHireInfo;
            DenHirePosInfo hire = denHireInfo.getHire(this.index);
            // Unlocking comes before the result check, so a failed reply also releases the lock.
            this.GameModuleCmds.UnlockModule(this.denModule, "native");
            if (isAccess)
            {
                this.closeWindow();
                this.ResourceCmds.Process(hire.cost, true, true);
                // Both timestamps take the same server time.
                this.denModule.initInfo.hireTimestamp = this.timer.CurrentTime;
                this.denModule.initInfo.hireIndex = hire.index;
                this.denModule.initInfo.stateTimestamp = this.timer.CurrentTime;
                this.denModule.setState(1);
                this.denModule.executeOpen();
                return;
            }
        }
    }
}
