/*
 * Reads an object uid and, on the user's own location, removes the object with that uid; if no
 * object matches, nothing happens.
 */
using Mivotix.Di;

using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.objects;

namespace Brirerix.modules.minitrigger
{
	public class _DeleteObjMTScript : _BaseMTScript
	{
		[Inject] public ILocationModule LocationModule;
		[Inject] public ILocationCmds LocationCmds;

		private int _uid;

		public _DeleteObjMTScript()
		{
		}

		public override void readBuffer(ByteArray buffer)
		{
			base.readBuffer(buffer);
			_uid = buffer.ReadInt();
		}

		public override void handle()
		{
			base.handle();
			// On any other location the record is ignored.
			if(LocationModule.Current.IsUser)
			{
				BrirerixObjectModel model = LocationModule.Current.GetObjectByUid(_uid);
				if (model == null)
				{
					return;
				}
				LocationCmds.RemoveObject(model);
			}
			
		}
	}
}
