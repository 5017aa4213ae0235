/*
 * Swaps one object for another at the same spot: the old model is locked, taken off the location
 * and grid with OnRemoved, and the new one is added with its ReplaceCount carried over, given a
 * view, registered for modification and announced with OnAdded. visualizeReplace then gets both
 * mediators; the base version just destroys the old view, and the animated variants override it.
 */
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.gameObjs;
using Mivotix.Di;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.model.proxy;
using Brirerix.objects.cmds;

namespace Brirerix.locations.cmds
{
	public class CmdLocationReplaceObject : ICommand
	{
		[Inject] public BrirerixObjectSignals BrirerixObjectSignals;
		[Inject] public ILocationModule LocationModule;
		[Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
		[Inject] public BrirerixObjectProxy BrirerixObjectsProxy;
		[Inject] public IObjectCmds ObjectCmds;
		[Inject] public IObjectModificationManager ObjectModificationManager;

		protected BrirerixObjectModel m_OldObject;
		private ILocation _location;
		protected int _newObjectId;
		protected BrirerixObjectModel m_NewObject;

		public CmdLocationReplaceObject()
		{
		}

		public ICommand Init(BrirerixObjectModel oldObject, BrirerixObjectModel newObject)
		{
			m_OldObject = oldObject;
			m_NewObject = newObject;
			_newObjectId = newObject.Info.Id;
			_location = LocationModule.Current;
			return this;
		}

		/// <summary>
		/// Builds the replacement from an object id, copying the old Uid, flip and cell so it takes
		/// the same place under the same uid; throws if the id has no info.
		/// </summary>
		public ICommand Init(BrirerixObjectModel oldObject, int newObjectId)
		{
			m_OldObject = oldObject;
			_newObjectId = newObjectId;
			_location = LocationModule.Current;

			if (m_NewObject == null)
			{
				ObjectInfo info = BrirerixObjectsProxy.GetObjectInfo(_newObjectId);
				if (info == null)
					throw new System.Exception("CmdLocationReplaceObject object info not found! id=" + _newObjectId);
				StateModel state = new StateModel(-1)
				{
					Uid = m_OldObject.Uid,
					Id = _newObjectId,
					IsFlipped = m_OldObject.IsFlipped,
					PositionCellIndex = m_OldObject.PositionCellIndex
				};
				m_NewObject = BrirerixObjectModelFactory.CreateModel(info, state);
			}
			return this;
		}

		public void execute()
		{
			m_OldObject.Lock("Replace");
			ObjectCmds.InitObject(m_NewObject);
			// The old mediator leaves the location here but lives on so visualizeReplace can
			// animate or destroy it.
			BrirerixObjectMediator oldGo = _location.RemoveMediator(m_OldObject.Uid);
			_location.RemoveObject(m_OldObject);
			_location.Grid.RemoveObject(m_OldObject);
			BrirerixObjectSignals.OnRemoved.dispatch(m_OldObject);

			m_NewObject.ReplaceCount = m_OldObject.ReplaceCount;
			_location.AddObject(m_NewObject);

			_location.Grid.AddObject(m_NewObject);
			ObjectCmds.CreateObjectView(m_NewObject, _location);
			// Unlike location build, the new object is always registered, without checking
			// IsModificationReady.
			ObjectModificationManager.Register(m_NewObject);
			BrirerixObjectSignals.OnAdded.dispatch(m_NewObject);

			visualizeReplace(oldGo, _location.GetMediator(m_NewObject.Uid));
		}


		protected virtual void visualizeReplace(BrirerixObjectMediator oldObject, BrirerixObjectMediator newObject)
		{
			if (oldObject != null) oldObject.Destroy();
		}
	}
}
