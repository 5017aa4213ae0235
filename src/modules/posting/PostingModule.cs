/*
 * Runs the posting feature's life cycle on top of the base Module. Init asks the server bridge for
 * the initial state, and the one-shot callback stores that state in the model, takes the
 * activation trigger from the model and reports init complete. When the base class's
 * triggerComplete hook fires, the bridge is asked to activate, and ready() is called only if that
 * succeeds. Just before ready, every posting in the stored state is passed to an auto-decline
 * command. The public request and handle methods each build a fresh command, inject it, fill its
 * fields and execute it.
 */
using Brirerix.comps;
using Brirerix.confs;
using Brirerix.modules.posting.cmd;
using Brirerix.modules.posting.data;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.posting
{
    public class PostingModule : Module
    {
        [Inject] public PostingModuleModel model;
        [Inject] public INetBridge_Posting srv;
        [Inject] public modificator.mainMod.IMainModMng main_mod;
        [Inject] public PostingStateFactory state_factory;


        private PostingModuleStateInfo _initInfo;

        public PostingModule() : base()
        {

        }


        public override void Init()
        {
            // addOnce makes _init_complete run for a single result only.
            srv.Init(state_factory).addOnce(_init_complete);
        }

        private void _init_complete(PostingModuleStateInfo initInfo)
        {
            _initInfo = initInfo;
            this.model.state = initInfo;

            // The trigger is assigned before initComplete is called, so it is already in place
            // when the base class proceeds.
            this._trigger = this.model.activate_trigger;

            this.initComplete();
        }

        protected override void triggerComplete()
        {
            srv.Activate().addOnce(_triggerComplete);
        }

        private void _triggerComplete(bool success)
        {
            // On failure nothing happens here, so the module never reaches ready from this path.
            if (success)
            {
                this.ready();
            }
        }

        protected override void _before_ready()
        {
            base._before_ready();
            this.auto_decline();
        }

        private void auto_decline()
        {
            // The list is copied first, so commands that add or remove postings in model.state
            // during the loop cannot break the enumeration.
            var cached_states = new System.Collections.Generic.List<PostingStateInfo>(model.state.Postings);
            foreach (var state in cached_states)
            {
                CmdPostingAutoDecline cmd = new CmdPostingAutoDecline();
                // Each command is injected before its fields are set and before execute runs.
                injector.InjectInto(cmd);
                cmd.info = state;
                cmd.execute();
            }
        }

        public void request(string uid, string type)
        {
            var cmd = new CmdPostingRequest();
            injector.InjectInto(cmd);
            cmd.uid = uid;
            cmd.type = type;
            cmd.execute();
        }

        public void handle(string uid, bool accept, bool need_window = false)
        {
            var cmd = new CmdPostingHandle();
            injector.InjectInto(cmd);
            cmd.need_window = need_window;
            cmd.uid = uid;
            cmd.accept = accept;
            cmd.execute();
        }

    }
}
