/*
 * Fire-and-forget analytics reports. Each method wraps its arguments in one request and hands it
 * to _send, returning nothing, so callers get no result or completion signal. The events cover
 * init and loading steps, first interaction with an object, tutorial start, step and completion,
 * and level ups.
 */
using Brirerix.net.requests.data_requests.analytics;


namespace Brirerix.net.bridge
{
	public class NetBridge_Analytics : NetBridge_Base, INetBridge_Analytics
	{
		public NetBridge_Analytics ()
		{
		}

		public void InitProgress (string step)
		{
			SR_4500_InitProgress request = new SR_4500_InitProgress (step);
			_send (request);
		}
		
		public void LoadingProgress (string step)
		{
			SR_4501_LoadingProgress request = new SR_4501_LoadingProgress (step);
			_send (request);
		}

		public void FirstInteraction (string objectId)
		{
			SR_4502_FirstInteraction request = new SR_4502_FirstInteraction (objectId);
			_send (request);
		}

		public void TutorialStart (string tutorialId)
		{
			SR_4503_TutorialStart request = new SR_4503_TutorialStart (tutorialId);
			_send (request);
		}

		public void TutorialStep (int stepIndex, string tutorialId)
		{
			SR_4504_TutorialStep request = new SR_4504_TutorialStep (stepIndex, tutorialId);
			_send (request);
		}

		public void TutorialComplete (string tutorialId)
		{
			SR_4505_TutorialComplete request = new SR_4505_TutorialComplete (tutorialId);
			_send (request);
		}

		public void LevelUp (int newLevel)
		{
			SR_4506_LevelUp request = new SR_4506_LevelUp (newLevel);
			_send (request);
		}
	}
}
