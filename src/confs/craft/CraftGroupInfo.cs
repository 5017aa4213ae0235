/*
 * Config group of craft items, where Contains reports whether any item has the given recipe id.
 */
using System.Collections.Generic;

using Glib.xml;
using Glib.utils;
using Brirerix.conditions;

namespace Brirerix.confs.craft
{
	public class CraftGroupInfo : AbstractInfo
	{
		public 	readonly List<CraftItemInfo>	Items 		= new List<CraftItemInfo> ();

		public	bool			Contains(int recipeId)
		{
			return Items.Exists(info=>info.RecipeId==recipeId);
		}
	}
}
