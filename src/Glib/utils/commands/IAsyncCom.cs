/*
 * Extends ICom with OnComplete signal, state checks, failure text and Reset.
 */
using org.osflash.signals;

namespace Brirerix.Glib.utils.commands
{
	public interface IAsyncCom : ICom
	{
		Signal<IAsyncCom> OnComplete { get; }
		bool IsDone();
		bool InProcess();
		bool IsFailed();
		string FailMessage { get; }
		void Reset();
	}
}
