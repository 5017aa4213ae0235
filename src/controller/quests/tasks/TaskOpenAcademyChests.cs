/*
 * Passes 1 to updateAll each time the academy box-opened signal fires, for as long as the service
 * is listening.
 */
using Brirerix.controller.academy;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskOpenAcademyChests : TaskServiceAbstract
	{
		[Inject]
		public AcademySignals AcademySignals;

		protected override void StartListen()
		{
			AcademySignals.BoxOpened.add(onBoxOpened);
		}

		protected override void StopListen()
		{
			AcademySignals.BoxOpened.remove(onBoxOpened);
		}

		private void onBoxOpened()
		{
			updateAll(1);
		}
	}
}
