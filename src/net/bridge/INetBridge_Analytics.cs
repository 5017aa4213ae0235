namespace Brirerix.net.bridge
{
	/// <summary>
	/// Analytics events for the game server; nothing is answered.
	/// </summary>
	public interface INetBridge_Analytics : INetBridge
	{
		void InitProgress (string step);
		void TutorialStart (string tutorialId);
		void TutorialStep (int stepIndex, string tutorialId);
		void TutorialComplete (string tutorialId);
	}
}
