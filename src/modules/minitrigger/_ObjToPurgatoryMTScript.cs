/*
 * Reads one purgatory item from a trigger record with PurgatoryItem.fromBuffer and adds it to
 * Purgatory when handled.
 */
using Mivotix.Di;

using Brirerix.modules.purgatory;
using Brirerix.modules.purgatory.model;

namespace Brirerix.modules.minitrigger
{
	public class _ObjToPurgatoryMTScript : _BaseMTScript
	{
		[Inject] public Purgatory purgatory;

		private PurgatoryItem _item;

		public _ObjToPurgatoryMTScript()
		{
		}

		public override void readBuffer(ByteArray buffer)
		{
			base.readBuffer(buffer);
			_item = PurgatoryItem.fromBuffer(buffer);
		}

		public override void handle()
		{
			base.handle();
			purgatory.addItem(_item);
		}
	}
}
