namespace Brirerix.model.proxy.quests
{
	/// <summary>
	/// QuestTaskModel.Type ids, the QuestTaskTypes numbers under the names the quest code uses.
	/// CROPS, PRODUCTS, PRODUCTS_ALL and ARTEFACTS_NOT_SET are the older names of the types
	/// that carry target ids, the *_GROUP ones of those that carry group ids, as
	/// QuestModelFactory reads them.
	/// </summary>
	public static class QuestTaskType
	{
		public const int COMPLETE_ORDERS = QuestTaskTypes.CompleteOrders;
		public const int GET_ELEMENTS = QuestTaskTypes.GetElements;
		public const int GET_ELEMENTS_FROM_GROUP = QuestTaskTypes.GetElementsGroup;
		public const int CRAFT_ELEMENTS = QuestTaskTypes.StartCraftElements;
		public const int CRAFT_ELEMENTS_FROM_GROUP = QuestTaskTypes.StartCraftElementsGroup;
		public const int HAS_OBJECTS = QuestTaskTypes.HasObjects;
		public const int HAS_OBJECTS_FROM_GROUP = QuestTaskTypes.HasObjectsGroup;
		public const int FILL_BALANCER_SLOTS = QuestTaskTypes.FillBalancerContainers;
		public const int OPEN_BALANCER_CHESTS = QuestTaskTypes.OpenBalancerBoxes;
		public const int UPGRADE_ACADEMY_RECIPES = QuestTaskTypes.UpgradeAcademyRecipes;
		public const int OPEN_ACADEMY_CHESTS = QuestTaskTypes.OpenAcademyChests;
		public const int FILL_EXPEDITOR_SLOTS = QuestTaskTypes.FillExpeditorContainers;
		public const int COMPLETE_EXPEDITORS = QuestTaskTypes.CompleteExpeditors;
		public const int REMOVE_OBJECTS = QuestTaskTypes.RemoveObjects;
		public const int REMOVE_OBJECTS_FROM_GROUP = QuestTaskTypes.RemoveObjectsGroup;

		public const int CROPS = GET_ELEMENTS;
		public const int PRODUCTS = CRAFT_ELEMENTS;
		public const int PRODUCTS_ALL = HAS_OBJECTS;
		public const int ARTEFACTS_NOT_SET = REMOVE_OBJECTS;
		public const int CROPS_GROUP = GET_ELEMENTS_FROM_GROUP;
		public const int PRODUCTS_GROUP = CRAFT_ELEMENTS_FROM_GROUP;
		public const int PRODUCTS_GROUP_ALL = HAS_OBJECTS_FROM_GROUP;
		public const int ARTEFACTS_GROUP = REMOVE_OBJECTS_FROM_GROUP;
	}
}
