// Stand-in for Stan's Assets' AN_LinkedObjectResult: a result that carries an object on success.
using SA.Foundation.Templates;

namespace SA.Android.GMS.Common
{
	public class AN_LinkedObjectResult<T> : SA_Result
	{
		public AN_LinkedObjectResult(SA_Error error) : base(error) { }

		public T Data { get; }
	}
}
