/*
 * Async publish command whose execute runs only the base AsyncCommand behaviour. Its ACCEPT and
 * DECLINE strings are the keys that CmdPostingHandle compares against the Out signal.
 */
using Glib.utils.commands;
using Glib.social.api.publish2.model;
using Brirerix.modules.posting.data;
using Mivotix.Di;
using Brirerix.userData;

namespace Brirerix.modules.posting.cmd {
	public class CmdPublishPosting : AsyncCommand {

		public static int TIMEOUT_DELAY = 30;

		public static string ACCEPT = "accept";
		public static string DECLINE = "decline";

		public PostingPublishProps props;

		[Inject]
		public UserProxy UserProxy;

		private global::Glib.social.api.publish2.control.Publisher _publisher;

		/// <summary>
		/// Set by CmdPostingHandle, which passes false for unavailable offer types.
		/// </summary>
		public bool accept = true;

		private PublishModel _publish_model;

		public CmdPublishPosting() {
		}

		public override void execute() {
			base.execute();
        }

    }
}
