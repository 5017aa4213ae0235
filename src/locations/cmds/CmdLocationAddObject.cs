/*
 * Puts an object model into a location. It initialises the model, adds it to the location and to
 * its grid, and attaches a view. It then registers the model for modification tracking and
 * announces it through the added signal.
 */
using Glib.utils.commands;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.locations.cmds
{
	public class CmdLocationAddObject : ICommand
	{
		[Mivotix.Di.Inject]
		public IObjectCmds ObjectCmds;
		[Mivotix.Di.Inject]
		public ILocationModule LocationModule;
		[Mivotix.Di.Inject]
		public IObjectModificationManager ObjectModificationManager;
		[Mivotix.Di.Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		public BrirerixObjectMediator Mediator { get; private set; }

		private BrirerixObjectModel _objectModel;
		private ILocation _location;

		public CmdLocationAddObject ()
		{
		}

		/// <summary>
		/// The location may be null, and execute then falls back to the current location.
		/// </summary>
		public CmdLocationAddObject Init (BrirerixObjectModel objectModel, ILocation location, BrirerixObjectMediator mediator)
		{
			this._objectModel = objectModel;
			this._location = location;
			this.Mediator = mediator;
			return this;
		}

		public void execute ()
		{

			if (_location == null) {
				_location = LocationModule.Current;
			}
			ObjectCmds.InitObject (_objectModel);
			_location.AddObject (_objectModel);
			_location.Grid.AddObject (_objectModel);
			// With no mediator a new view is built. A mediator that was passed in is registered
			// only when none exists yet for the object's uid, so an existing mediator is never
			// replaced.
			if (Mediator == null) {
				ObjectCmds.CreateObjectView (_objectModel, _location);
			} else {
				if (_location.GetMediator (_objectModel.Uid) == null) {
					_location.RegisterMediator (Mediator);
				}
			}
			ObjectModificationManager.Register (_objectModel);
			BrirerixObjectSignals.OnAdded.dispatch (_objectModel);
		}

	}
}
