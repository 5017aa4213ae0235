/*
 * Three deploy flags: rect drawing is off by default, while focus-in-start and the position finder
 * are on.
 */
namespace Brirerix.model.deploy
{
	public class DeployProxy
	{
		public bool DrawPreferedPositionRect;
		public bool UseFocusInStart = true;
		public bool UsePositionFinder = true;
	}
}
