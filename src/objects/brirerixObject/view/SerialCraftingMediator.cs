/*
 * Matches the ChangeState signal to this mediator by uid only, then reads the state from the model
 * instead of from the signal's state argument.
 */
using Brirerix.controller.serialCrafting;
using Brirerix.model.proxy.craft;
using Brirerix.ov;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A serial craft building: animated while it works on its queue, static otherwise.
	/// </summary>
	public class SerialCraftingMediator : BrirerixObjectMediator
	{
		[Inject] public SerialCraftSignals SerialCraftSignals;

		protected override void InitComplete()
		{
			SerialCraftSignals.ChangeState.add(onChangeState);
		}

		public override void Destroy()
		{
			SerialCraftSignals.ChangeState.remove(onChangeState);
			base.Destroy();
		}

		private void onChangeState(int uid, CraftStates state)
		{
			if (ObjectModel != null && uid == ObjectModel.Uid && !IsDestroyed) UpdateAnimState();
		}

		protected override void UpdateAnimState()
		{
			var craft = ObjectModel as SerialCraftObjectModel;
			if (craft == null) return;
			// Any state other than WORK, including an unknown one, shows the static animation.
			PlayAnimation(craft.CraftState == CraftStates.WORK ? ObjectAnimationNames.Anim : ObjectAnimationNames.Static);
		}
	}
}
