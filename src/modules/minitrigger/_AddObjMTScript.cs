/*
 * Reads an object type id, a cell index, a uid and an optional flip flag. It then places a new
 * object built from them on the current location, provided that location is the user's own.
 */
using Mivotix.Di;

using Brirerix.comps;
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.model.proxy;
using Brirerix.objects;

namespace Brirerix.modules.minitrigger
{
	public class _AddObjMTScript : _BaseMTScript
	{
		[Inject] public ILocationModule locations;
		[Inject] public ILocationCmds LocationCmds;
		[Inject] public BrirerixObjectProxy BrirerixObjectProxy;
		[Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
		[Inject] public SignalMng signals;

		private int _strId;
		private int _cell;
		private int _uid;
		private bool _isFlipped;

		public _AddObjMTScript()
		{
		}

		public override void readBuffer(ByteArray buffer)
		{
			base.readBuffer(buffer);
			_strId = buffer.ReadShort();
			_cell = buffer.ReadInt();
			_uid = buffer.ReadInt();
			// The flip flag is read only while bytes remain in the buffer.
			if (buffer.BytesAvailable > 0)
			{
				_isFlipped = buffer.ReadBoolean();
			}
		}

		public override void handle()
		{
			base.handle();
			if(!locations.Current.IsUser)
				return;
			ObjectInfo info = BrirerixObjectProxy.GetObjectInfo(_strId);
			if (null == info)
			{
				return;
			}
			// The state takes the record's uid and the definition's Id, so the placed object
			// carries the uid from the packet.
			StateModel stateBaseModel = new StateModel(_uid);
			stateBaseModel.Id = info.Id;
			stateBaseModel.PositionCellIndex = _cell;
			stateBaseModel.IsFlipped = _isFlipped;
			BrirerixObjectModel objectModel = BrirerixObjectModelFactory.CreateModel(info, stateBaseModel);
			LocationCmds.AddObject(objectModel, null, null);
		}
	}
}
