// Stand-in for Stan's Assets' SA_Error: a failure code and its message.
namespace SA.Foundation.Templates
{
	public class SA_Error
	{
		public SA_Error(int code, string message) { Code = code; Message = message; }

		public int Code { get; }
		public string Message { get; }
		public string FullMessage => Code + "::" + Message;
	}
}
