/*
 * When started, scans the return info list from last entry to first and fires once with the key of
 * the first entry whose getTime() is at or below serverTime.Timeout. It fires nothing if no entry
 * qualifies.
 */
using Brirerix.modules.socialEvent.data;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.modules.socialEvent.behaviors
{
	public class B_SocialEvent_Return : B_SocialEvent
	{
		[Inject]
		public IServerTime serverTime;
		
		protected override void _start ()
		{
			base._start ();
			
			SocialEventInfo_Return reatInfo = _info as SocialEventInfo_Return;
			for (int i = reatInfo.info.Count - 1; i >= 0; i--)
			{
				_SocialEventReturnInfo inf = reatInfo.info[i];
				if (serverTime.Timeout >= inf.getTime())
				{
					_event(inf.key);
					break;
				}
			}
		}
	}
}
