/*
 * Reads an object uid and then a short type id, the reverse of the order in _AddObjMTScript. On
 * the user's own location it replaces the object with that uid by the new type.
 */
using Mivotix.Di;

using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.objects;

namespace Brirerix.modules.minitrigger
{
	public class _ReplaceObjMTScript : _BaseMTScript
	{
		[Inject] public ILocationModule locations;
		[Inject] public ILocationCmds LocationCmds;

		private int _uid;
		private int _strId;

		public _ReplaceObjMTScript()
		{
		}

		public override void readBuffer(ByteArray buffer)
		{
			base.readBuffer(buffer);
			_uid = buffer.ReadInt();
			_strId = buffer.ReadShort();
		}

		public override void handle()
		{
			base.handle();
			if(!locations.Current.IsUser)
				return;
			// A uid with no matching object does nothing.
			BrirerixObjectModel model = locations.Current.GetObjectByUid(_uid);
			if (model == null)
			{
				return;
			}
			LocationCmds.ReplaceObject(model, _strId);
		}
	}
}
