/*
 * Looks up craft recipes for a craft group, given by id or by info: all available ones, or the
 * next.
 */
using System.Collections.Generic;

namespace Brirerix.confs.craft
{
    public interface ICraftInfoProxy
    {
        List<CraftItemInfo> GetCraftAvailableRecipes(int craftGroupId);
        List<CraftItemInfo> GetCraftAvailableRecipes(CraftGroupInfo craftGroupInfo);
        CraftItemInfo GetCraftNextRecipe(int craftGroupId);
        CraftItemInfo GetCraftNextRecipe(CraftGroupInfo craftGroupInfo);
    }
}
