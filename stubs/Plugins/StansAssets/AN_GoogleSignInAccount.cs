// Stand-in for Stan's Assets' AN_GoogleSignInAccount: a signed-in Google account (never made here).
namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInAccount
	{
		readonly string _id, _idToken;

		public string GetId() => _id;
		public string GetIdToken() => _idToken;
	}
}
