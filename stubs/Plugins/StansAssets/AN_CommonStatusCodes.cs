// Stand-in for Stan's Assets' AN_CommonStatusCodes: Google's common status codes that src names.
namespace SA.Android.GMS.Common
{
	public enum AN_CommonStatusCodes
	{
		InvalidAccount = 5,
		ApiNotConnected = 17
	}
}
