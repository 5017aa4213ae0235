/*
 * Static helpers build the LabelParams keys used to find or create labels. Each builder fills a
 * type-specific subclass and stamps its type: 0 for balancer and 1 for party, matching LabelTypes.
 * The shorter overloads pass a null item.
 */
namespace Brirerix.modules.labels
{
	public class LabelUtils
	{
		public LabelUtils()
		{
		}

		/// <summary>
		/// The returned key can go to LabelsMng.getLabel_bySign or setHelpLabel, where its type 0
		/// routes it to the balancer controller.
		/// </summary>
		public static global::Brirerix.modules.labels.LabelParams balancerSign(int balancerId, int slotIndex, global::Brirerix.items.ItemPoint item)
		{
			global::Brirerix.modules.labels.data.LabelParams_Balancer labelParams_Balancer = new global::Brirerix.modules.labels.data.LabelParams_Balancer();
			labelParams_Balancer.type = 0;
			labelParams_Balancer.balancerId = balancerId;
			labelParams_Balancer.slotIndex = slotIndex;
			labelParams_Balancer.item = item;
			return labelParams_Balancer;
		}

		public static global::Brirerix.modules.labels.LabelParams balancerSign(int balancerId, int slotIndex)
		{
			return global::Brirerix.modules.labels.LabelUtils.balancerSign(balancerId, slotIndex, null);
		}

		public static global::Brirerix.modules.labels.LabelParams partySign(int slotIndex, global::Brirerix.items.ItemPoint item)
		{
			global::Brirerix.modules.labels.data.LabelParams_Party labelParams_Party = new global::Brirerix.modules.labels.data.LabelParams_Party();
			labelParams_Party.type = 1;
			labelParams_Party.slotIndex = slotIndex;
			labelParams_Party.item = item;
			return labelParams_Party;
		}

		public static global::Brirerix.modules.labels.LabelParams partySign(int slotIndex)
		{
			return global::Brirerix.modules.labels.LabelUtils.partySign(slotIndex, null);
		}
	}
}
