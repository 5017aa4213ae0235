// Stand-in for Stan's Assets' AN_GoogleSignInResult: the outcome of a sign-in.
using SA.Foundation.Templates;

namespace SA.Android.GMS.Auth
{
	public class AN_GoogleSignInResult : SA_Result
	{
		public AN_GoogleSignInResult(SA_Error error) : base(error) { }

		public AN_GoogleSignInAccount Account { get; }
	}
}
