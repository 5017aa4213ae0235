/*
 * Base for location commands that finish early when their own location starts being destroyed.
 */
namespace Brirerix.locations.cmds
{
	public class CmdLocationBase
	{
		[Mivotix.Di.Inject]
		public LocationSignals LocationSignals;


		protected ILocation Location;

		public CmdLocationBase ()
		{

		}

		protected void AddLocationDestroyListener(){
			// With addOnce, the listener runs at most once.
			LocationSignals.DestroyStart.addOnce(onLocationDestroyed);
		}

		protected void RemoveLocationDestroyListener(){
			LocationSignals.DestroyStart.remove(onLocationDestroyed);
		}

		private void onLocationDestroyed (ILocation location)
		{
			if(Location == location){
				OnComplete();
			}
		}

		/// <summary>
		/// Overrides should call the base so the destroy listener is removed.
		/// </summary>
		protected virtual void OnComplete(){
			RemoveLocationDestroyListener();
		}
	}
}
