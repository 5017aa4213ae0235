/*
 * Statistics facade for logs, levels, the app session and init lifecycle with attempt numbers,
 * process durations, and user, tutorial and payment info, each call returning nothing.
 */
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core
{
	public interface IStatCmds
	{
		void SendLog(StatLogInfo info);
		void LevelAchieved(int level);
		
		void SendAppSessionStart(StatSessionStartInfo info);
		void SendAppInitStart(int attempt);
		void SendProcessDuration(StatListProccessDuration info);
		void SendAppInit(StatAppInitInfo info);
		void SendUserInfo(StatUserInfo info);
		void SendAppInitComplete(int attempt);
		void TutorialInfo(StatTutorialInfo info);
		void SendPaymentInfo(StatPaymentInfo info);
	}
}
