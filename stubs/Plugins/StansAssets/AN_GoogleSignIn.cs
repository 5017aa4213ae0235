// Stand-in for Stan's Assets' AN_GoogleSignIn: no account is ever signed in here.
namespace SA.Android.GMS.Auth
{
	public static class AN_GoogleSignIn
	{
		public static AN_GoogleSignInAccount GetLastSignedInAccount() => null;
		public static AN_GoogleSignInClient GetClient(AN_GoogleSignInOptions options) => new AN_GoogleSignInClient();
	}
}
