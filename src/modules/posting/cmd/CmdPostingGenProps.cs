/*
 * Builds the publish properties for one posting offer according to its type and leaves them in
 * result_props. level_up offers get the next level image, chosen from the last level_up image in
 * history. terra offers use the map region's post link. user_message offers take the key, URL and
 * image from the linked message's posting data. Every branch uses a 992 by 688 image size and the
 * offer's uid. result_props stays null for any other type, or when the data a branch needs is
 * missing.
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
using Brirerix.modules.userMessages.data;
using Brirerix.userData;
using model.brirerix;

namespace Brirerix.modules.posting.cmd {
	public class CmdPostingGenProps : ICommand {
		[Inject]
		public PostingModuleModel model;

		[Inject]
		public LevelsProxy levels_info;

		/// <summary>
		/// Must be set before execute.
		/// </summary>
		public PostingStateInfo posting_state;

		[Inject]
		public MapAreaInfoManager area_info_mng;

        [Inject]
        public UserMessagesMng userMessages;

        [Inject]
        public UserProxy UserProxy;

		public PostingPublishProps result_props;

		public CmdPostingGenProps()
		{
		}

        public virtual void execute()
        {
			switch(posting_state.type)
			{
			case "level_up":
				level_posting();
				break;

			case "terra":
				terra_open_posting();
				break;

			case "user_message":
				_bonusLinkUserMessage();
				break;
            }
        }

        private void _bonusLinkUserMessage() {
        // i is null when the object is not this subclass, and then nothing is built.
        PostingStateInfo_UserMessage i = posting_state as PostingStateInfo_UserMessage;

        if (i != null) {
			
			// A message that no longer exists leaves result_props null.
			if(userMessages.getUserMessages_byUid(i.messageUid) == null)
			{
				return;
			}

			UMPostingInfo posting = userMessages.getUserMessages_byUid(i.messageUid).posting;

			if(posting == null){
				return;	
			}


				result_props = new PostingPublishProps() {
					postingKey = AppSettings.POSTING_BONUS_KEY(posting.key),
					postingUrl = AppSettings.POSTING_BONUS_ADDRESS(posting.key, UserProxy.Pid.PlatformType),
				    fon_link = posting.post_image,
				    fon_size_x = 992,
				    fon_size_y = 688,
				    uid = posting_state.uid
				};
	        }
        }

		private void terra_open_posting() {
			PostingStateInfo_TerraOpen i = posting_state as PostingStateInfo_TerraOpen;

			if (i != null) {
				// An unknown region leaves result_props null.
				if(! area_info_mng.HasUIRegionInfo (i.terra_id))
				{
					return ;
				}

				MapUIRegionInfo terra_info = area_info_mng.GetUIRegionsInfo (i.terra_id);

                result_props = new PostingPublishProps ();
                result_props.fon_link = terra_info.post_link;
                result_props.fon_size_x = 992;
                result_props.fon_size_y = 688;               
                result_props.uid = posting_state.uid;
            }
		}

		private void level_posting() {
			PostingStateInfo_LevelUp i = posting_state as PostingStateInfo_LevelUp;

			if (i != null) {

				// GetNextPosting receives null when history holds no level_up entry.
				result_props = new PostingPublishProps() {
					fon_link = levels_info.GetNextPosting(get_last_level_posting()),
					fon_size_x = 992,
					fon_size_y = 688,
					uid = posting_state.uid
				};

            }
		}

		/// <summary>
		/// Example: history [A level_up, B terra, C level_up] returns C's image link; an empty
		/// history returns null.
		/// </summary>
		private string get_last_level_posting()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList ();

			var history = model.state.history;

			// The loop variable model hides the model field, which is why the next line uses
			// this.model.
			foreach(PostingHistoryModel model in history)
			{
				string type = this.model.get_type(model.uid);

				if(type == "level_up")
				{
					list.Add(model.fon_link);
				}
			}

			return list.Count > 0 ? (string)list[list.Count - 1] : null;
		}
	}
}
