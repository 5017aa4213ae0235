/*
 * Obsolete interface returning a list of RecipeInfo; any use of it draws a compiler warning.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.recipes;

namespace Brirerix.gameObjs
{
    [System.Obsolete]
    public interface IRecipesInfo
    {
        [System.Obsolete]
        List<RecipeInfo> getRecipes();
    }
}
