using Brirerix.ov;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// An object that a tutorial can hold still: in tutorial mode it stays static, so that the tutorial alone
	/// leads the player's eye; leaving it brings back the default animation.
	/// </summary>
	public class TutorialModeMediator : BrirerixObjectMediator
	{
		private bool _tutorialMode;

		public bool TutorialMode
		{
			get { return _tutorialMode; }
			set
			{
				if (_tutorialMode == value) return;
				_tutorialMode = value;
				if (!IsDestroyed) UpdateAnimState();
			}
		}

		protected override void UpdateAnimState()
		{
			PlayAnimation(_tutorialMode ? ObjectAnimationNames.Static : DefaultAnimation);
		}
	}
}
