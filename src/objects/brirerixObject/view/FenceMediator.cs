namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A fence piece: a wall segment turned along its run, or a pillar where the run ends, turns
	/// or crosses another. FenceManager calls OnFenceUpdate when the piece's look changes.
	/// </summary>
	public class FenceMediator : BrirerixObjectMediator
	{
		public const string PillarAnimation = "pillar";

		public void OnFenceUpdate()
		{
			var fence = ObjectModel as FenceObjectModel;
			if (fence == null || IsDestroyed) return;
			IsFlipped = fence.FenceFlip;
			UpdateAnimState();
		}

		/// <summary>
		/// A view without a pillar animation shows its default one for pillars too.
		/// </summary>
		protected override void UpdateAnimState()
		{
			var fence = ObjectModel as FenceObjectModel;
			bool pillar = fence != null && fence.IsPillar && IsAnimationPresent(PillarAnimation);
			PlayAnimation(pillar ? PillarAnimation : DefaultAnimation);
		}
	}
}
