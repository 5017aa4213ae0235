// Stand-in for Stan's Assets' AN_Scope: an OAuth scope asked at sign-in.
namespace SA.Android.GMS.Common
{
	public class AN_Scope
	{
		public AN_Scope(string scopeUri) { }
	}
}
