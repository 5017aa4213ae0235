/*
 * Removes an object from the current location, playing its view's "destroy" animation first when
 * one exists, then destroying the view, dropping a farm from AnimalProxy, taking the model off the
 * location and grid and sending OnRemoved.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects.brirerixObject.view;
using Brirerix.model.deploy;
using Brirerix.objects;
using Brirerix.model.proxy;
using Brirerix.model.proxy.farms;

namespace Brirerix.locations.cmds
{
	public class CmdLocationRemoveObject : ICommand
	{
		[Inject] public ILocationModule LocationModule;
		[Inject] public BrirerixObjectSignals BrirerixObjectSignals;
		[Inject] public AnimalProxy AnimalProxy;

		private BrirerixObjectModel _objectModel;
		private BrirerixObjectMediator _mediator;
		private ILocation _location;

		public CmdLocationRemoveObject()
		{
		}

		public ICommand Init(BrirerixObjectModel objectModel)
		{
			_objectModel = objectModel;
			return this;
		}

		public void execute()
		{
			// The location is held in a field so the completion callback works on this location
			// even if Current changes during the animation.
			_location = LocationModule.Current;
			_mediator = _location.GetMediator(_objectModel.Uid);
			_objectModel.Lock("Remove");
			// Without a view or a "destroy" animation the removal finishes at once.
			if (_mediator == null || _mediator.IsAnimationPresent("destroy") == false)
			{
				OnAnimationComplete();
				return;
			}
			_mediator.RemoveAnimationStopHandler(false);
			_mediator.PlayAnimation("destroy", OnAnimationComplete);
		}

		private void OnAnimationComplete()
		{
			if (_mediator != null)
			{
				_location.RemoveMediator(_objectModel.Uid);
				_mediator.Destroy();
			}

			if (_objectModel is FarmObjectModel)
			{
				AnimalProxy.RemoveFarm(_objectModel.Info.Id, _objectModel.Uid);
			}
			_location.RemoveObject(_objectModel);
			_location.Grid.RemoveObject(_objectModel);

			BrirerixObjectSignals.OnRemoved.dispatch(_objectModel);
		}
	}
}
