using Brirerix.model.proxy.parallel;
using Brirerix.ov;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A parallel craft building: ready when a slot holds a finished product, in process while a
	/// slot works, empty otherwise. It follows the state changes of its slots.
	/// </summary>
	public class ParalCraftMediator : BrirerixObjectMediator
	{
		[Inject] public ParalCraftSignals ParalCraftSignals;

		protected override void InitComplete()
		{
			ParalCraftSignals.SlotStateChanged.add(onSlotStateChanged);
		}

		public override void Destroy()
		{
			ParalCraftSignals.SlotStateChanged.remove(onSlotStateChanged);
			base.Destroy();
		}

		private void onSlotStateChanged(ParalCraftObjectModel craft, ParalCraftSlotModel slot)
		{
			if (craft == ObjectModel && !IsDestroyed) UpdateAnimState();
		}

		protected override void UpdateAnimState()
		{
			var craft = ObjectModel as ParalCraftObjectModel;
			if (craft == null) return;
			if (craft.HasReadySlot) PlayAnimation(ObjectAnimationNames.ParalCraftReady);
			else if (craft.HasWorkingSlot) PlayAnimation(ObjectAnimationNames.ParalCraftProcess);
			else PlayAnimation(ObjectAnimationNames.ParalCraftEmpty);
		}
	}
}
