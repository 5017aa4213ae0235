using Brirerix.controller.respObj;
using Brirerix.model.proxy.respObj;
using Brirerix.ov;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A builder (a respawn object of type builder): building while its timer runs, ready when
	/// the work is complete, static otherwise. It follows the object's state changes.
	/// </summary>
	public class BuilderMediator : BrirerixObjectMediator
	{
		[Inject] public RespObjectSignals RespObjectSignals;

		protected override void InitComplete()
		{
			RespObjectSignals.OnStateChanged.add(onStateChanged);
		}

		public override void Destroy()
		{
			RespObjectSignals.OnStateChanged.remove(onStateChanged);
			base.Destroy();
		}

		private void onStateChanged(RespObjectModel model)
		{
			if (model == ObjectModel && !IsDestroyed) UpdateAnimState();
		}

		protected override void UpdateAnimState()
		{
			var model = ObjectModel as RespObjectModel;
			if (model == null) return;
			if (model.State == RespModuleConst.STATE_MANE) PlayAnimation(ObjectAnimationNames.BuilderBuild);
			else if (model.State == RespModuleConst.STATE_COMPLITE) PlayAnimation(ObjectAnimationNames.BuilderReady);
			else PlayAnimation(ObjectAnimationNames.BuilderStatic);
		}
	}
}
