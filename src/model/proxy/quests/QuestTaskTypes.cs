/*
 * Integer quest task type ids numbered 0 to 14 without gaps. Elements, craft starts, objects and
 * removals each have a plain id and a Group id. Balancer, academy and expeditor tasks have their
 * own ids, and CompleteOrders is 0.
 */
namespace Brirerix.model.proxy.quests
{
    public static class QuestTaskTypes
    {
        public const int CompleteOrders = 0;
        public const int GetElements = 1;
        public const int GetElementsGroup = 2;
        public const int StartCraftElements = 3;
        public const int StartCraftElementsGroup = 4;
        public const int HasObjects = 5;
        public const int HasObjectsGroup = 6;
        public const int FillBalancerContainers = 7;
        public const int OpenBalancerBoxes = 8;
        public const int UpgradeAcademyRecipes = 9;
        public const int OpenAcademyChests = 10;
        public const int FillExpeditorContainers = 11;
        public const int CompleteExpeditors = 12;
        public const int RemoveObjects = 13;
        public const int RemoveObjectsGroup = 14;
    }
}
