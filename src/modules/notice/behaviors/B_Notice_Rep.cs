/*
 * Creates a rep notice for each item id announced by the rep module's STRUCT_RECEIVED signal while
 * the behavior is started. validate returns true only when the target id appears in the rep
 * module's list of all item ids.
 */
using Brirerix.modules.rep;
using Mivotix.Di;

namespace Brirerix.modules.notice.behaviors
{
	public class B_Notice_Rep : B_Notice
	{
		[Inject]
		public RepModule						repMdl;

		public B_Notice_Rep() : base(NoticeType.REP) {}
		protected override void _start()
		{
			base._start();
			repMdl.STRUCT_RECEIVED.add(_onStructRecieved);
			_validateAll();
		}
		protected override void _stop()
		{
			repMdl.STRUCT_RECEIVED.remove(_onStructRecieved);
			base._stop();
		}
		protected override bool validate(int targetID)
		{
			if (repMdl.init_info.allItemIds.IndexOf(targetID) >= 0)
			{
				return true;
			}
			return false;
		}
		private void _onStructRecieved(int itemId)
		{
			createNotice(itemId);
		}
	}
}
