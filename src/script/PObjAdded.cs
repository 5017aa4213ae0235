/*
 * Waits until an added object passes BrirerixObjectUtils.IsSuitableObject with the configured id,
 * group, uid and type, then completes. The -1 defaults are passed through unchanged. destroy
 * unsubscribes from OnAdded.
 */
namespace Brirerix.script
{
	using System.Collections;
	using objects;
	using v2;
	using Mivotix.Di;

	public class PObjAdded : AsyncProccess
	{
		[Inject]public BrirerixObjectSignals BrirerixObjectSignals;

		public int ObjId = -1;

		public int ObjUid = -1;

		public int ObjGroup = -1;

		public int ObjType = -1;

		public override IEnumerator Execute()
		{
			this.BrirerixObjectSignals.OnAdded.add(this.onObjectAdded);
			yield break;
		}

		private void onObjectAdded(BrirerixObjectModel obj)
		{
			if (BrirerixObjectUtils.IsSuitableObject(obj, this.ObjId, this.ObjGroup, this.ObjUid, this.ObjType))
			{
				this.Complete();
			}
		}
		protected override void destroy()
		{
			if (this.BrirerixObjectSignals != null)
			{
				this.BrirerixObjectSignals.OnAdded.remove(this.onObjectAdded);
			}

			base.destroy();
		}
	}
}
