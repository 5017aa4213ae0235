// Stand-in for Stan's Assets' AN_GoogleSignInOptions and its Builder: the options a sign-in client is made with.
using System.Collections.Generic;
using SA.Android.GMS.Common;

namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInOptions
	{
		public int Configuration { get; private set; }
		public string IdTokenClientId { get; private set; }
		public List<AN_Scope> Scopes { get; } = new List<AN_Scope>();

		public void Dispose() { }

		public class Builder
		{
			readonly AN_GoogleSignInOptions _options = new AN_GoogleSignInOptions();

			public Builder(int configuration) { _options.Configuration = configuration; }

			public void RequestIdToken(string serverClientId) => _options.IdTokenClientId = serverClientId;
			public void RequestScope(AN_Scope scope) => _options.Scopes.Add(scope);
			public AN_GoogleSignInOptions Build() => _options;
			public void Dispose() { }
		}
	}
}
