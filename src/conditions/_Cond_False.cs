namespace Brirerix.conditions
{
	/// <summary>
	/// The handler of an unknown condition key: it never holds.
	/// </summary>
	public class _Cond_False : BaseCondition
	{
		public override bool isTrue { get { return false; } }
	}
}
