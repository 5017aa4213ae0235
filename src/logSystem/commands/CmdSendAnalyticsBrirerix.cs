/*
 * Forwards start-up progress and tutorial analytics calls one to one to the injected
 * INetBridge_Analytics, adding no checks or state of its own.
 */
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.logSystem.commands
{
    /// <summary>
    /// Sends analytics events to the game server.
    /// </summary>
    public class CmdSendAnalyticsBrirerix
    {
        [Inject] public INetBridge_Analytics Net;

        public void InitProgress(string step)
        {
            Net.InitProgress(step);
        }

        public void TutorialStart(string tutorialId)
        {
            Net.TutorialStart(tutorialId);
        }

        /// <summary>
        /// The step index comes before the tutorial id, as the bridge takes them.
        /// </summary>
        public void TutorialStep(int stepIndex, string tutorialId)
        {
            Net.TutorialStep(stepIndex, tutorialId);
        }

        public void TutorialComplete(string tutorialId)
        {
            Net.TutorialComplete(tutorialId);
        }
    }
}
