using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// openRegions/regionKey/op/value: compares how many regions of the key the player opened.
	/// </summary>
	public class _Cond_OpenRegions : BaseCondition
	{
		[Inject] public MapAreaProvider MapAreaProvider;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(1), MapAreaProvider.GetOpenedRegionsCount(strParam(0)), intParam(2)); }
		}
	}
}
