/*
 * Places a virtual object with a fresh virtual uid at a given cell of the current location and
 * exposes its mediator through Mediator after execute.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects.brirerixObject.view;
using Brirerix.gameObjs;
using Brirerix.objects;
using Brirerix.model.proxy;

namespace Brirerix.locations.cmds
{
	public class CmdSpawnVirtualObject : ICommand
	{
		[Inject] public ILocationModule LocationModule;
		[Inject] public ILocationCmds LocationCmds;
		[Inject] public BrirerixObjectProxy BrirerixObjectProxy;
		[Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;

		public BrirerixObjectMediator Mediator { get; private set; }

		private int _objectId;
		private bool _spawnIfExist;
		private int _cellX;
		private int _cellY;

		public CmdSpawnVirtualObject()
		{
		}
		
		public CmdSpawnVirtualObject Init(int objectId, int cellX, int cellY, bool spawnIfExist = false)
		{
			_cellY = cellY;
			_cellX = cellX;
			_spawnIfExist = spawnIfExist;
			_objectId = objectId;
			return this;
		}
		
		public void execute()
		{
			// With no current location nothing happens and Mediator keeps its previous value.
			if(LocationModule.Current == null)return;
			
			Mediator = LocationModule.Current.GetMediatorById(_objectId);
			
			// The check is by object id, not uid: with spawnIfExist false and a view of that id
			// present, Mediator is that view and nothing is spawned, so a second call for id 42
			// returns an existing view.
			if(_spawnIfExist == false && Mediator != null)return;

			ObjectInfo info = BrirerixObjectProxy.GetObjectInfo(_objectId);
			
			StateModel state = new StateModel(-1)
			{
				Id = info.Id,
				Uid = BrirerixObjectUids.GetVirtualUid()
			};
			
			state.SetPosition(_cellX, _cellY);

			BrirerixObjectModel model = BrirerixObjectModelFactory.CreateModel(info, state);
			
			LocationCmds.AddObject(model, LocationModule.Current);
			
			Mediator = LocationModule.Current.GetMediator(state.Uid);
		}
	}
}
