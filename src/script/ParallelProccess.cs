/*
 * Starts each child process in Proccesses and completes with the dictionary key of whichever child
 * reports completion.
 */
namespace Brirerix.script
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using core;
	using v2;
	using Mivotix.Di;

	public class ParallelProccess : AsyncProccess
	{
		public Dictionary<string, AsyncProccess> Proccesses = new Dictionary<string, AsyncProccess>();

		[Inject]public ProccessBuilder b;

		[Inject]public ProccessCycle ProccessCycle;

		protected override void destroy()
		{
			foreach (var p in Proccesses.Values)
			{
				p.Destroy();
				if (ProccessCycle != null)
				{
					ProccessCycle.UnregisterProccess(p);
				}
			}

			if (ProccessCycle != null)
			{
				Proccesses.Clear();
			}

			base.destroy();
		}

		public override IEnumerator Execute()
		{
			foreach (var p in Proccesses.Values)
			{
				p.CompleteSignal.addOnce(onComplete);
				b.BuildAndRun(p);
				// If this process is destroyed during a child's BuildAndRun, the remaining
				// children are not started.
				if (IsDestroyed)
				{
					break;
				}
			}

			yield break;
		}

		private void onComplete(AsyncProccess p)
		{
			// Finds the key by value; the loop takes only the first match, so a child stored under
			// two keys reports just one of them.
			var list = Proccesses.Where(x => x.Value == p);

			foreach (var kvp in list)
			{
				this.Complete(kvp.Key);
				break;
			}
		}
	}
}
