// Stand-in for Stan's Assets' AN_GoogleSignInOptions and its Builder: the options a sign-in client is made with.
using SA.Android.GMS.Common;

namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInOptions
	{
		public void Dispose() { }

		public class Builder
		{
			public Builder(int configuration) { }

			public void RequestIdToken(string serverClientId) { }
			public void RequestScope(AN_Scope scope) { }
			public AN_GoogleSignInOptions Build() => new AN_GoogleSignInOptions();
			public void Dispose() { }
		}
	}
}
