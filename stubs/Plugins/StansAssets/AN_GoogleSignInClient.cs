// Stand-in for Stan's Assets' AN_GoogleSignInClient: every sign-in fails, as Google Play services are unavailable.
using System;
using SA.Foundation.Templates;

namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInClient
	{
		public void SignIn(Action<AN_GoogleSignInResult> callback) => callback(new AN_GoogleSignInResult(SA_Result.Unavailable));
		public void SilentSignIn(Action<AN_GoogleSignInResult> callback) => SignIn(callback);
		public void SignOut(Action callback) => callback();
		public void RevokeAccess(Action callback) => callback();
		public void Dispose() { }
	}
}
