/*
 * Listens to StartCraft and FinishAllCraft from InitComplete and removes both listeners in Destroy
 * before the base Destroy. Each signal only triggers a fresh read of the model's CraftState.
 */
using Brirerix.model.proxy.craft;
using Brirerix.ov;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A fixed-slot craft building: animated while it crafts, static while it waits.
	/// </summary>
#pragma warning disable 612
	public class CraftingMediator : BrirerixObjectMediator
	{
		[Inject] public CraftSignals CraftSignals;

		protected override void InitComplete()
		{
			CraftSignals.StartCraft.add(onCraftChanged);
			CraftSignals.FinishAllCraft.add(onCraftChanged);
		}

		public override void Destroy()
		{
			CraftSignals.StartCraft.remove(onCraftChanged);
			CraftSignals.FinishAllCraft.remove(onCraftChanged);
			base.Destroy();
		}

		private void onCraftChanged(CraftObjectModel craft)
		{
			// The signals carry any craft on the map, so only this mediator's own model counts,
			// and a destroyed mediator ignores them.
			if (craft == ObjectModel && !IsDestroyed) UpdateAnimState();
		}

		protected override void UpdateAnimState()
		{
			var craft = ObjectModel as CraftObjectModel;
			if (craft == null) return;
			PlayAnimation(craft.CraftState == CraftStates.WORK ? ObjectAnimationNames.Anim : ObjectAnimationNames.Static);
		}
	}
#pragma warning restore 612
}
