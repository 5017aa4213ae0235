/*
 * Parses per-plant limit rules from XML item nodes and tests counts against them. Each node gives
 * a plantId, a group, optional info and a comma list of counter/limit pairs read from the broders
 * attribute.
 */
using System;
using System.Collections.Generic;
using Glib.xml;
using Glib.utils;

namespace Brirerix.modules.metaBots.data
{
public class MetaBotValidatorInfo_Plants : MetaBotValidatorInfo_Base
{
	public Dictionary<int, MetaBotPlantObject> items = new Dictionary<int, MetaBotPlantObject>();

	public MetaBotValidatorInfo_Plants ()
	{
	}

	public override void parse (XML xml)
	{
		base.parse (xml);

		foreach (XML node in xml.GetChildren("item"))
		{
			MetaBotPlantObject info = new MetaBotPlantObject();
			info.plantId = node.GetAttributeInt("plantId", 0);
			info.group = node.GetAttributeInt("group", 0);
			if(node.HasAttribute("info"))
			{
				info.info = node.GetAttribute("info", null);
			}
			List<string> strList = node.GetAttributeStringList("broders", ',');
			List<IntPoint> apList = new List<IntPoint>();

			foreach (string str in strList)
			{
				// Each pair must be two integers split by '/'; otherwise int.Parse or the array
				// index throws.
				string[] arr = str.Split('/');
				int counter = int.Parse(arr[0]);
				int plantCount = int.Parse(arr[1]);
				apList.Add (new IntPoint(counter, plantCount));
			}
			info.border = apList;
			items[info.plantId] = info;
		}
	}

	/// <summary>
	/// Pairs must ascend by counter. With 10/2,20/5 and allCount 15, c ends at 2, so plantCount 3
	/// is over the limit; below the first counter, c stays 0.
	/// </summary>
	public virtual bool isLimit(int plantId, int plantCount, int allCount)
	{
		MetaBotPlantObject info = items.Get (plantId);
		List<IntPoint> brd = info.border;
		int c = 0;
		foreach (IntPoint i in brd)
		{
			int t = i.X;
			if(t > allCount)
				break;
			c = i.Y;
		}
		return plantCount > c;
	}
}
}
