/*
 * Subtracts frame time every frame until the delay is spent, then completes; a zero or negative
 * delay completes immediately.
 */
namespace Brirerix.script.v2
{
	using System.Collections;

	public class PDelay : AsyncProccess
	{
		public PDelay(float delay)
		{
			_delay = delay;
		}
		
		private float _delay = 0;
		
		public override IEnumerator Execute()
		{
			while (_delay > 0)
			{
				_delay -= UnityEngine.Time.deltaTime;
				yield return null;
			}
			this.Complete();
		}
	}
}
