/*
 * Sequential replacement: the new view is hidden while the old one plays the animation named by
 * getAnimName, then shown again once the old view is destroyed; with no such animation this
 * happens at once, and with no old view the base behavior applies and the new view is never
 * hidden.
 */
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.locations.cmds
{
	public abstract class CmdLocationReplaceWithAnim : CmdLocationReplaceObject
	{
		protected BrirerixObjectMediator _oldObject;
		protected BrirerixObjectMediator _newObject;

		protected CmdLocationReplaceWithAnim()
		{
		}

		protected abstract string getAnimName();

		protected sealed override void visualizeReplace(BrirerixObjectMediator oldObject, BrirerixObjectMediator newObject)
		{
			_oldObject = oldObject;
			if (_oldObject != null)
			{
				_newObject = newObject;
				if (_newObject != null)
					_newObject.Visible = false;
				// getAnimName is called twice, so it must return the same name each time.
				if (_oldObject.IsAnimationPresent(getAnimName()))
				{
					_oldObject.RemoveAnimationStopHandler(false);
					_oldObject.PlayAnimation(getAnimName(), animationComplete);
					return;
				}

				animationComplete();
				return;
			}
			base.visualizeReplace(oldObject, newObject);
		}

		private void animationComplete()
		{
			if (_newObject != null)
				_newObject.Visible = true;
			if (_oldObject != null)
			{
				_oldObject.RemoveAnimationStopHandler(animationComplete);
				_oldObject.Destroy();
			}
		}
	}
}
