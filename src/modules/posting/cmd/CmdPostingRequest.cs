/*
 * Makes sure the posting offer for a uid is in the module state, fetching it from the server when
 * it is not yet known, and reports the outcome. Every path dispatches POSTING_RECEIVED. On success
 * it carries the uid and the command completes normally. It carries null, and the command
 * completes with OUT_ERROR, when access is off, the type is unavailable, or the server returns
 * nothing.
 */
using Brirerix.modules.posting.data;
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Glib.utils;
using Brirerix.net;
using Brirerix.userData;
using Brirerix.modules.modificator.mainMod;

namespace Brirerix.modules.posting.cmd {
	public class CmdPostingRequest : AsyncCommand {

		[Inject]
		public PostingModuleModel post_model;

		[Inject]
		public IMainModMng main_mod;

		[Inject]
		public INetBridge_Posting srv;

		[Inject]
		public PostingStateFactory state_factory;

		public PostingStateInfo postingStateInfo;

		/// <summary>
		/// uid and type must be set before execute; type is consulted only when the uid is not
		/// already stored.
		/// </summary>
		public string uid;

		public string type;

		public CmdPostingRequest()
		{
		}

		public override void execute()
		{
			base.execute ();

            if (!post_model.state.isAccess)
            {
                _decline();
                return;
            }

            PostingStateInfo cur_posting = post_model.state.getStateInfo (uid);

			if (cur_posting != null) {
				postingStateInfo = cur_posting;
				_accept ();
			} else {
				if (post_model.is_avaliable (type)) {
					// The same "receive_posting" key is passed to hideLoading in get_new_posting.
					main_mod.showLoading ("receive_posting");

					srv.GetClb (uid, state_factory)
						.addOnce (get_new_posting);
				} else {
					_decline ();
				}
			}
		}
		private void get_new_posting(PostingStateInfo posting)
		{
			main_mod.hideLoading ("receive_posting");

			postingStateInfo = posting;

			if (posting != null) {
				// Checked again because the uid could have been stored while the request was
				// pending; this keeps a single entry per uid.
				if (post_model.state.getStateInfo (posting.uid) == null) {
					post_model.state.Postings.Add (posting);
				}

				_accept ();
			} else {
				_decline ();
			}
		}

		private void _accept() {
			post_model.POSTING_RECEIVED.dispatch(postingStateInfo.uid);
			_execute_complete ();
		}

		private void _decline() {
			post_model.POSTING_RECEIVED.dispatch(null);
			_execute_complete (OUT_ERROR);
		}
    }
}
