/*
 * Records an automatic decline for a posting offer that no longer applies and tells the server.
 * When need_auto_decline accepts info, a history entry with the offer's uid, empty image and text,
 * and AUTO_DECLINE status is appended to the module state and sent through the posting bridge.
 * When the server call completes, the offer is removed from the state's list.
 */
using Brirerix.modules.posting.data;
using Glib.utils.commands;
using Mivotix.Di;
using Glib.social.api.publish2;
using UnityEngine;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Brirerix.confs.map;
using Brirerix.modules.userMessages;
using Brirerix.userData;

namespace Brirerix.modules.posting.cmd {
	public class CmdPostingAutoDecline : Command {

		[Inject]
		public INetBridge_Posting srv;

		[Inject]
		public LevelsProxy levelsProxy;

		[Inject]
		public PostingModuleModel posting_model;

		/// <summary>
		/// Must be set before execute.
		/// </summary>
		public PostingStateInfo info;

		public CmdPostingAutoDecline()
		{
		}

		public override void execute()
		{
			base.execute ();

			if(need_auto_decline(info))
			{
				PostingHistoryModel hist = generate_history();

				hist.status = PostingHandleStatus.AUTO_DECLINE;
			
				posting_model.state.history.Add(hist);

				srv.Handle(hist)
					.addOnce(_onPostingComplete);
			}
		}

		private bool need_auto_decline(PostingStateInfo info)
		{
			switch(info.type)
			{
			case "level_up":
				PostingStateInfo_LevelUp li = info as PostingStateInfo_LevelUp;
				// Example: at level 5, an offer for level 6 is kept; an offer for level 5 or 7 is
				// declined.
				if(li.level != levelsProxy.Level + 1)
				{
					return true;
				}
				break;
			case "terra":
				return true;
			case "user_message":
				return true;
			default:
				// "quest_complete" and any other unlisted type end up here.
				return true;
			}

			return false;
		}

		private void _onPostingComplete() {
			posting_model.state.remove_info(info.uid);
		}

		private PostingHistoryModel generate_history()
		{

			PostingHistoryModel gen_history = new PostingHistoryModel () {
				uid = info.uid,
				fon_link = string.Empty,
				text = string.Empty
			};

			return gen_history;
		}
	}
}
