/*
 * Label type codes; LabelStateInfo_fct and LabelsView_Fct map 0 and 1 to their classes.
 */
namespace Brirerix.modules.labels.data
{
	public class LabelTypes
	{
		public const int BALANCER = 0;

		public const int PARTY = 1;

		public LabelTypes()
		{
		}
	}
}
