using Brirerix.confs;
using Brirerix.iso;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov.info;

namespace Brirerix.objects
{
	public interface IBrirerixObjectViewFactory
	{
		/// <summary>
		/// Builds the mediator for an existing model inside the given iso scene.
		/// </summary>
		BrirerixObjectMediator CreateBrirerixObjectMediator(BrirerixObjectModel objectModel, IObjectViewInfo aObjectViewInfo, IsoBase isoScene);
		/// <summary>
		/// Returns the base mediator type, not BrirerixObjectMediator. Takes an ObjectInfo with
		/// explicit x, y instead of a model.
		/// </summary>
		BrirerixObjectMediatorBase CreateDeployMediator( ObjectInfo objectInfo, IObjectViewInfo aObjectViewInfo, IsoBase isoScene, int x, int y, bool isFlipped = false );
		/// <summary>
		/// Delta offsets default to zero. isFlipped on the deploy call above defaults to false.
		/// </summary>
		ViewObjectComponent CreateViewObjectComponent(BrirerixObjectMediatorBase mediator, IObjectViewInfo aObjectViewInfo, int aDeltaX = 0, int aDeltaY = 0);
	}
}
