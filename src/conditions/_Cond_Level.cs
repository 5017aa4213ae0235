/*
 * Level check whose operator and value also give the level bounds through getMinLevel and
 * getMaxLevel.
 */
using Mivotix.Di;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// level/op/value: compares the player's level, e.g. level/moreEqual/5.
	/// </summary>
	public class _Cond_Level : BaseCondition
	{
		[Inject] public LevelsProxy LevelsProxy;

		/// <summary>
		/// The operator is segment 0 and the value segment 1; a missing or unparsable value counts
		/// as 0.
		/// </summary>
		public override bool isTrue { get { return OperatorKeys.compare(strParam(0), LevelsProxy.Level, intParam(1)); } }

		public int getMinLevel() { return OperatorKeys.min(strParam(0), intParam(1)); }

		public int getMaxLevel() { return OperatorKeys.max(strParam(0), intParam(1)); }
	}
}
