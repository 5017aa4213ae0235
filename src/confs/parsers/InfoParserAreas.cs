/*
 * Builds the map layout from XML into the injected MapAreaInfoManager. It reads three sections in
 * turn: close_terra regions become MapAreaInfo entries grouped by region key, z nodes paint height
 * data cell by cell into ZMap, and zones become named rectangle sets.
 */
using System;
using System.Collections.Generic;
using Glib.initApp;
using Glib.utils;
using Glib.xml;
using Brirerix.confs.map;
using Brirerix.confs.utils;
using Brirerix.utils;
using UnityEngine;
using Mivotix.Di;


namespace Brirerix.confs.parsers {

	/// <summary>
	/// Сборщик основной информации о ландшафте
	/// </summary>
	public class InfoParserAreas: IXMLParser {
		[Inject]
		public MapAreaInfoManager MapAreaInfoManager;

		public InfoParserAreas() {
		}

		/// <summary>
		/// Ignores the id and hands the XML on to the private overload.
		/// </summary>
		public void parse(XML xml, string id) {
			parse(xml);
		}

		private void parse(XML xml) {

			IntRectangle rect = IntRectangle.empty;
			// Карта областей
			foreach (XML i in xml.GetChildren("close_terra").GetChildren("region")) {
				int regionId		= i.GetAttributeInt("id", 0);
				List<IntRectangle> rectangles	= InfoParserUtils.parseRects(i.GetAttribute("rects", null));

				MapAreaInfo mapAreainfo = new MapAreaInfo(regionId, rectangles);
				
				if (i.HasAttribute("isGroup")) {
					mapAreainfo.IsGroup	= i.GetAttribute("isGroup") == "1";
				}
				
				if (i.HasAttribute("region_key")) {
					mapAreainfo.RegionKey = i.GetAttribute("region_key");
				} else {
					mapAreainfo.RegionKey = "base";
				}
				
				// The group list is created lazily the first time a key is seen and stored in
				// RegionsGroup. Region ids are then appended to it in document order.
				List<int> ls = MapAreaInfoManager.GetRegionIdsByKey(mapAreainfo.RegionKey);
				if (ls == null) {
					ls = new List<int>();
					MapAreaInfoManager.RegionsGroup[mapAreainfo.RegionKey] = ls;
				}
				ls.Add(mapAreainfo.Id);
				
				foreach (XML child in i.Children()) {
					switch (child.Name()) {
					case "openAnimation":
						// The tween time is clamped to at least 100. A value of 40 becomes 100,
						// 250 stays 250, and a missing attribute gives 100.
						mapAreainfo.OpenAnimationAlphaTweenTime	= Math.Max(child.GetAttributeInt("alphaTweenTime", 0), 100);
						break;
					}
				}
				MapAreaInfoManager.AddMapAreaInfo(mapAreainfo);
				
				
			}

			// карта высот
			foreach (XML i in xml.GetChildren("z").GetChildren("*")) {
				
				string ra1	= i.GetAttribute ("rects", null);
				// A z node with an empty or missing rects attribute is skipped entirely.
				if (ra1 != null && ra1.Length > 0) {
					// A single ZModel instance is shared by every cell covered by this node's
					// rectangles.
					ZModel z = new ZModel ();
					z.ValueZ = i.GetAttributeInt ("z", 0);
					z.LayerZ = i.GetAttributeInt ("zl", 0);


					// Here rects is split on commas and each piece is parsed as one rectangle,
					// unlike the region rects, which go through parseRects as a whole string.
					string[] curRects = ra1.Split (',');
					// Карта высот
					foreach (var curRect in curRects) {
						rect = InfoParserUtils.parseRect (curRect);
						if (!rect.IsEmpty) {
							// Right and Bottom are exclusive bounds. A rectangle at x=2, y=3 with
							// Right 4 and Bottom 5 sets the four cells (2,3), (3,3), (2,4) and
							// (3,4).
							for (int y = rect.y, endY = rect.Bottom; y < endY; ++y) {
								for (int x = rect.x, endX = rect.Right; x < endX; ++x) {
									MapAreaInfoManager.ZMap.set (x, y, z);
								}
							}
						}
					}
				}
			}

			// зоны
			foreach (var child in xml.GetChildren("zones").GetChildren("*")) {
				string name	= child.GetAttribute("name", null);
				MapAreaInfoManager.AddZone(new MapZoneInfo(name, InfoParserUtils.parseRects(child.GetAttribute("rects", null))));
			}
		}

	}
}
