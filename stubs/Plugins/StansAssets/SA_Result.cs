// Stand-in for Stan's Assets' SA_Result: succeeded unless it carries an error.
namespace SA.Foundation.Templates
{
	public class SA_Result
	{
		public SA_Result(SA_Error error = null) { Error = error; }

		public SA_Error Error { get; }
		public bool IsSucceeded => Error == null;

		// Every Android call of the stand-in ends so: Google Play services are absent here.
		internal static SA_Error Unavailable => new SA_Error(1, "Google Play services are not available");
	}
}
