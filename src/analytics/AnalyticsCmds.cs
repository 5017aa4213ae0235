using Brirerix.logSystem.commands;
using Mivotix.Di;

namespace Brirerix.analytics
{
    /// <summary>
    /// Facade of the analytics events: start-up progress and the tutorial steps go to the game server.
    /// </summary>
    public class AnalyticsCmds
    {
        [Inject] public CmdSendAnalyticsBrirerix Brirerix;

        public void InitProgress(string step)
        {
            Brirerix.InitProgress(step);
        }

        public void TutorialStart(string tutorialKey)
        {
            Brirerix.TutorialStart(tutorialKey);
        }

        public void TutorialStep(int stepIndex, string tutorialKey)
        {
            Brirerix.TutorialStep(stepIndex, tutorialKey);
        }

        public void TutorialComplete(string tutorialKey)
        {
            Brirerix.TutorialComplete(tutorialKey);
        }
    }
}
