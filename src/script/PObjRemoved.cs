/*
 * Waits, as an async process, for a matching object to be removed. Execute subscribes to the
 * OnRemoved signal. The process completes when a removed model passes
 * BrirerixObjectUtils.IsSuitableObject with the id, group, uid and type filters set on the public
 * fields. destroy drops the subscription.
 */
using System.Collections;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public class PObjRemoved : AsyncProccess
    {
        [Inject]
        public BrirerixObjectSignals BrirerixObjectSignals;
        
        public int ObjId = -1;
        public int ObjUid = -1;
        public int ObjGroup = -1;
        public int ObjType = -1;

        public PObjRemoved()
        {
        }

        public override IEnumerator Execute()
        {
            // Only the signal is watched, so removals that happened before Execute runs are not
            // seen.
            BrirerixObjectSignals.OnRemoved.add(onObjectRemoved);
            yield break;
        }

        private void onObjectRemoved(BrirerixObjectModel obj)
        {
            if (BrirerixObjectUtils.IsSuitableObject(obj, ObjId, ObjGroup, ObjUid, ObjType))
            {
                Complete("complete");
            }
        }

        protected override void destroy()
        {
            if (BrirerixObjectSignals != null)
            {
                BrirerixObjectSignals.OnRemoved.remove(onObjectRemoved);
            }
            base.destroy();
        }
    }
}
