namespace Brirerix.objects
{
	/// <summary>
	/// Uids of virtual objects, which live only on the client: they count down from -2, so they
	/// never meet a server uid nor -1, the uid of an object not yet placed.
	/// </summary>
	public static class BrirerixObjectUids
	{
		private static int _lastVirtualUid = -1;

		public static int GetVirtualUid()
		{
			return --_lastVirtualUid;
		}

		public static bool IsVirtualUid(int uid)
		{
			return uid < -1;
		}
	}
}
