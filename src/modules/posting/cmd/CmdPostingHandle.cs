/*
 * Processes one stored posting offer by uid. It builds the offer's publish properties, can show a
 * window first, publishes, and grants the awards when the publish is accepted. The offer is marked
 * handled before any further step, so a second run for the same uid completes at once. Most paths
 * end in handle_complete, which dispatches POSTING_HANDLE_COMPLETE before finishing. The
 * module-off path and the already-handled path finish without that dispatch.
 */
using Brirerix.modules.posting.data;
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.resource;
using UnityEngine;
using Brirerix.items;
using org.osflash.signals;
using Brirerix.userData;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Glib.utils;
using Glib.social.api.publish2.model;
using Brirerix.social;
using Glib.social.api.publish2;

namespace Brirerix.modules.posting.cmd {
	public class CmdPostingHandle : AsyncCommand {

		/// <summary>
		/// uid and need_window must be set before execute.
		/// </summary>
		public string uid;

		public bool need_window;

		[Inject]
		public ResourceProxy resource;

		[Inject]
		public IResourceCmds ResourceCmds;

		[Inject]
		public IInjector injector;

		[Inject]
		public PostingModule post_module;

		[Inject]
		public PostingModuleModel post_model;

		/// <summary>
		/// Passed to the publish command; set to false when the offer's type is unavailable.
		/// </summary>
		public bool accept = true;

		private PostingStateInfo _post;

		private PostingPublishProps _props;

		private CmdPostingOpenWindow open_wind;

		public CmdPostingHandle()
		{

		}

		public override void execute()
		{
			base.execute ();

			// Completion is signalled here and the method stops, so no offer is processed when
			// access is off.
			if (! post_module.isAccessed) {
				_execute_complete ();
				return;
			}

			_post = post_model.state.getStateInfo (uid);

			if(_post != null)
			{
				if (_post.handled) {
					_execute_complete ();
				} else {
					// Marked before any further work, so a run for the same uid that starts while
					// this one is pending goes straight to completion.
					_post.handled = true;

					if (post_model.is_avaliable (_post.type)) {
						CmdPostingGenProps cmdGen = new CmdPostingGenProps ();
						injector.InjectInto (cmdGen);

						cmdGen.posting_state = _post;
						cmdGen.execute ();

						_props = cmdGen.result_props;

						if (need_window) {
							open_wind = new CmdPostingOpenWindow ();
							injector.InjectInto (open_wind);

							// Subscribed before execute so a synchronous finish is not missed.
							open_wind.finish.addOnce (onWindowFinished);

							open_wind.execute ();
						} else {
							handle ();
						}
					} else {
						// In this branch _props was never assigned, so handle() goes straight to
						// handle_complete and nothing is published.
						accept = false;
						handle ();
					}
				}
			}
			else
			{
				handle_complete();
			}
		}

		private void onWindowFinished()
		{
			handle ();
		}

		private void handle()
		{
			// Props stay null when CmdPostingGenProps found no data, and then publishing is
			// skipped.
			if (_props != null) {
				CmdPublishPosting cmd_pub = new CmdPublishPosting ();
				injector.InjectInto (cmd_pub);

				cmd_pub.props = _props;
				cmd_pub.accept = accept;

				cmd_pub.Out.addOnce (onPublishOut);

				cmd_pub.execute ();
			}
			else
			{
				handle_complete();
			}
		}

		private void onPublishOut(string key)
		{
			if(key == CmdPublishPosting.ACCEPT)
			{
				post_model.POSTING_ACCEPTED.dispatch(uid);

				// Awards are processed only on the ACCEPT key; any other key just completes.
				ResourceCmds.Process(_post.awards, false, true);
			}

			handle_complete ();
		}

		public virtual void handle_complete() {

			post_model.POSTING_HANDLE_COMPLETE.dispatch (uid);
			_execute_complete();
		}
	}
}
