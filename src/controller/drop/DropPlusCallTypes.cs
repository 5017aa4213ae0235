/*
 * Kinds of award drop; balancer commands use CraftingAward and OrderAward.
 */
namespace Brirerix.controller.drop {
    public enum DropPlusCallTypes {
        PlantAward, CraftingAward, OrderAward, MoneyAward, StorageSell
    }
}
