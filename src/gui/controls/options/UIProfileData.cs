/*
 * Holds the profile window's inputs: location level, destroy flag and link-confirm callback.
 */
namespace Brirerix.gui.controls.options
{
	public class UIProfileData
	{
		public int LocationLevel;
		public bool DestroyFlag;
		public LinkConfirmDelegate LinkConfirmCallBack = null;
	
		public delegate void LinkConfirmDelegate( bool aConfirm );
	}
}
