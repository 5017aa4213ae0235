using Mivotix.Di;
using Brirerix.net;

namespace Brirerix.conditions
{
	/// <summary>
	/// borderTime/from/to: holds while the server time (unix seconds) is in [from, to); a missing
	/// or zero border is open.
	/// </summary>
	public class _Cond_BorderTime : BaseCondition
	{
		[Inject] public IServerTime ServerTime;

		public override bool isTrue
		{
			get
			{
				int now = ServerTime.CurrentTime, from = intParam(0), to = intParam(1);
				return now >= from && (to <= 0 || now < to);
			}
		}
	}
}
