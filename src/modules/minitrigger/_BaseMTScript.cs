/*
 * No-op base: readBuffer consumes one record's bytes, and handle applies it.
 */
namespace Brirerix.modules.minitrigger
{
	public class _BaseMTScript
	{
		public _BaseMTScript()
		{
		}

		public virtual void readBuffer(ByteArray buffer)
		{
		}

		public virtual void handle()
		{
		}
	}
}
