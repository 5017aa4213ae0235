namespace Brirerix.conditions
{
	/// <summary>
	/// random/percent: holds on each check with the given chance in percent.
	/// </summary>
	public class _Cond_Random : BaseCondition
	{
		public override bool isTrue { get { return UnityEngine.Random.value * 100f < intParam(0); } }
	}
}
