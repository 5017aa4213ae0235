/*
 * Tutorial progress: started, waiting or completed.
 */
namespace Brirerix.script
{
	public enum TutorialState
	{
		Started,
		Waiting,
		Completed
	}
}
