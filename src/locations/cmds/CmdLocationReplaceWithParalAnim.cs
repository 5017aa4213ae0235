/*
 * Parallel replacement: the old view plays its exit animation and is destroyed when it ends, or at
 * once if that animation is missing, while the new view, never hidden, plays a transition at the
 * same time.
 */
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.locations.cmds
{
	public abstract class CmdLocationReplaceWithParalAnim : CmdLocationReplaceObject
	{
		protected BrirerixObjectMediator _oldObject;
		protected BrirerixObjectMediator _newObject;

		protected CmdLocationReplaceWithParalAnim()
		{
		}

		protected abstract string getPrevObjectAnimName();

		protected abstract string getNewObjectAnimName();

		protected sealed override void visualizeReplace(BrirerixObjectMediator oldObject, BrirerixObjectMediator newObject)
		{
			_oldObject = oldObject;
			if (_oldObject != null)
			{
				if (_oldObject.IsAnimationPresent(getPrevObjectAnimName()))
				{
					_oldObject.RemoveAnimationStopHandler(false);
					_oldObject.PlayAnimation(getPrevObjectAnimName(), prevAnimationComplete);
				}
				else prevAnimationComplete();
			}
			_newObject = newObject;
			if (_newObject != null)
			{
				// The transition runs if the animation exists or playNewObjectTransitionAnyway is
				// true, and that flag is also passed on to PlayTransition; by default it is false.
				if (playNewObjectTransitionAnyway || _newObject.IsAnimationPresent(getNewObjectAnimName()))
				{
					_newObject.RemoveAnimationStopHandler(false);
					_newObject.PlayTransition(getNewObjectAnimName(), playNewObjectTransitionAnyway);
				}
			}
		}

		protected virtual bool playNewObjectTransitionAnyway { get { return false; } }

		private void prevAnimationComplete()
		{
			if (_oldObject != null)
			{
				_oldObject.RemoveAnimationStopHandler(prevAnimationComplete);
				_oldObject.Destroy();
			}
		}
	}
}
