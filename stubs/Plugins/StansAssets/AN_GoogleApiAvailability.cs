// Stand-in for Stan's Assets' AN_GoogleApiAvailability: Google Play services are missing here.
namespace SA.Android.GMS.Common
{
	public static class AN_GoogleApiAvailability
	{
		// 1 is Google's SERVICE_MISSING; only 0 means available.
		public static int IsGooglePlayServicesAvailable() => 1;
	}
}
