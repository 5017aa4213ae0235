/*
 * Reads an object uid and, only on the user's own location, looks up the object with that uid,
 * returning when none exists.
 */
using Mivotix.Di;

using Brirerix.locations;
using Brirerix.objects;

namespace Brirerix.modules.minitrigger
{
	public class _FlipObjMTScript : _BaseMTScript
	{
		[Inject] public ILocationModule locations;

		private int _uid;

		public _FlipObjMTScript()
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
			if(!locations.Current.IsUser)
				return;
			BrirerixObjectModel model = locations.Current.GetObjectByUid(_uid);
			if (model == null)
			{
				return;
			}
		}
	}
}
