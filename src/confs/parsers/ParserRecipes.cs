/*
 * Loads recipes into RecipesProxy and craft groups into the item info store. For each recipe it
 * also builds two reverse lookups: output element to recipe, and output element group to recipes.
 * The group lookup reads ElementInfo through ItemInfoProvider, so elements should be registered
 * before this runs, or the group mapping is skipped. Craft group items keep their position as
 * Index and parse their conditions only when some are given.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.conditions;
using Brirerix.confs.craft;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    public class ParserRecipes : InfoParserItems, IXMLParser
    {
        [Inject]
        public RecipesProxy RecipesProxy;

        public ParserRecipes()
        {

        }

        public void parse(XML xml, string id)
        {
            var recipes = xml.GetChild("recipes");
            foreach (var item in recipes.GetChildren("recipe"))
            {
                var recipeInfo = _parseRecipe(item);
                // Recipes are keyed by id, so a repeated id replaces the earlier recipe.
                RecipesProxy.RecipeInfos[recipeInfo.Id] = recipeInfo;
            }

            var crafts = xml.GetChild("craft_groups");
            foreach (var xCrafItem in crafts.GetChildren("craft_group"))
            {
                var craftInfo = _parseCraftGroup(xCrafItem);
                // Craft groups go into the shared item info store, not into RecipesProxy.
                ItemInfoProvider.InfoStore.crafts[craftInfo.Id] = craftInfo;
            }
        }

        private RecipeInfo _parseRecipe(XML xml)
        {
            RecipeInfo recipeInfo = new RecipeInfo();

            recipeInfo.Id = Int32.Parse(xml.GetAttribute("id"));

            if (xml.HasAttribute("animationNamePrefix"))
            {
                recipeInfo.AnimationNamePrefix = xml.GetAttribute("animationNamePrefix");
            }

            // isEvent is false unless the attribute is present and reads as true.
            recipeInfo.IsEvent = xml.HasAttribute("isEvent") && xml.GetAttributeBoolean("isEvent");

            recipeInfo.Description = xml.GetAttribute("desc");
            recipeInfo.Output = ItemUtils.fromStringToItems(xml.GetAttribute("out"));

            // The lookups below depend on OutputItem, which is taken from the Output that was just
            // set. Recipes without one get no reverse entries.
            if (recipeInfo.OutputItem != null)
            {
                // The first recipe found for an element keeps the mapping, and later recipes with
                // the same output do not replace it.
                if (!RecipesProxy.ElementToRecipeMap.ContainsKey(recipeInfo.OutputItem.id))
                {
                    RecipesProxy.ElementToRecipeMap.Add(recipeInfo.OutputItem.id, recipeInfo.Id);
                }

                ElementInfo outputInfo = ItemInfoProvider.getElementInfo(recipeInfo.OutputItem);
                // A missing ElementInfo or an empty Groups list leaves the group lookup unchanged.
                if(outputInfo?.Groups != null && outputInfo.Groups.Count > 0)
                {
                    foreach(var groupId in outputInfo.Groups)
                    {
                        if (!RecipesProxy.ElementGroupToRecipesMap.ContainsKey(groupId))
                        {
                            RecipesProxy.ElementGroupToRecipesMap.Add(groupId, new List<int>());
                        }

                        // The check keeps each recipe id at most once per group, even if the
                        // output lists the same group twice.
                        if (!RecipesProxy.ElementGroupToRecipesMap[groupId].Contains(recipeInfo.Id))
                        {
                            RecipesProxy.ElementGroupToRecipesMap[groupId].Add(recipeInfo.Id);
                        }

                    }
                }
            }

            var str = xml.GetAttribute("in");

            // time has no default and is read even for recipes without inputs.
            recipeInfo.Time = xml.GetAttributeInt("time");

            if (xml.HasAttribute("skip_id"))
            {
                recipeInfo.SkipId = xml.GetAttributeInt("skip_id");
            }

            //Если нет аттрибута in или гда он пустой - в рецепте нет входов. Записываем туда список без ничего
            if (!String.IsNullOrEmpty(str))
                recipeInfo.Input = ItemUtils.fromStringToItems(str);
            else
                recipeInfo.Input = new List<ItemPoint>(0);

            return recipeInfo;
        }

        private CraftGroupInfo _parseCraftGroup(XML xml)
        {
            CraftGroupInfo result = new CraftGroupInfo();
            result.Id = xml.GetAttributeInt("id");

            var itemList = xml.GetChildren("item");
            for (var i = 0; i < itemList.Length(); i++)
            {
                XML xCraftItem = itemList[i];
                var rawConditions = xCraftItem.GetAttribute("conditions");//Заполняем только если есть что-то. Заполнение инфо по условиям очень медленное.

                CraftItemInfo info = new CraftItemInfo();
                info.Condition = !String.IsNullOrEmpty(rawConditions) ? conditions.fromString(rawConditions) : null;

                // Index is the item's position in the group, starting at 0, and not an attribute.
                info.Index = i;
                info.RecipeId = xCraftItem.GetAttributeInt("recipeId");

                result.Items.Add(info);
            }
            return result;
        }
    }
}
