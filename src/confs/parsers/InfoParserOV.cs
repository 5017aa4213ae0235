/*
 * Reads object-view descriptions from JSON and adds each one to ObjectViewInfoManager. parse walks
 * the array under "-" and picks a builder per entry: an entry with a "+" key becomes an
 * ObjectViewInfoComplex, any other entry a plain ObjectViewInfo. Both builders first call
 * _parseBase for the shared id, scale, flag bits and z-sorting fields. A complex entry rewrites
 * each child node in place, giving it a derived id and a default asset, then builds it with
 * _parseSimple. The result is added to the manager in input order.
 */
using Glib.initApp;
using Brirerix.ov.info;
using UnityEngine;
using Brirerix.ov;
using Brirerix.ov.animations;
using System.Collections.Generic;
using SimpleJSON;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
	public class InfoParserOV : IJsonParser
	{
		[Inject]
		public ObjectViewInfoManager infoManager;

		/// <summary>
		/// The id argument is not read; everything comes from jsonString, whose root must hold the
		/// "-" array.
		/// </summary>
		public virtual void parse(string jsonString, string id = null)
		{
			JSONNode tree = JSON.Parse(jsonString);

			foreach(JSONNode data in tree["-"].AsArray)
			{
				IObjectViewInfo i;
				if(data["+"] != null)
					i = _parseComplex(data);
				else
					i = _parseSimple(data);
				infoManager.add(i);
			}
		}

		static private ObjectViewInfo _parseSimple(JSONNode data)
		{
			ObjectViewInfo i = new ObjectViewInfo();

			_parseBase(i, data);
			// Defaults chain in order: AssetId falls back to Id, and UnityPrefabId falls back to
			// that AssetId. Both are resolved before the empty check below, which throws only when
			// id, "asset" and "unityAsset" all give nothing.
			i.AssetId = (data["asset"] != null)  ?  (string)data["asset"] : i.Id;
			i.Symbol = (data["sym"]  != null)  ?  (string)data["sym"] : "Item";
			i.UnityPrefabId = (data["unityAsset"] != null) ? (string)data["unityAsset"] : i.AssetId;
			if(string.IsNullOrEmpty(i.UnityPrefabId))
				throw new System.Exception("string.IsNullOrEmpty(i.UnityPrefabId) data="+ (string)data);

			if(data["unityMultiAssetAnimations"] != null)
			{
				// Only the number of rows is kept. For example [["a","b"],["c"]] gives
				// UnityMultiPrefabCount 2.
				string[][] ar = readStringArray2D(data["unityMultiAssetAnimations"].AsArray);
				i.UnityMultiPrefabCount = ar.Length;
			}


			// "type" is an index into ObjectViewType.List, so it must lie within that list's
			// range.
			if(data["type"] != null)
				i.Type = ObjectViewType.List[data["type"].AsInt];
			if(data["z"] != null)
				i.Z = data["z"].AsInt;
			// "p" is required. Its first two values are width and height.
			JSONArray pos = data["p"].AsArray;
			i.Width = pos[0].AsInt;
			i.Height = pos[1].AsInt;
			// When "p" holds more than two values, the four values at indices 2 to 5 become the
			// offset's X0, Y0, X1 and Y1.
			if(pos.Count > 2)
			{
				ObjectViewOffset offset = new ObjectViewOffset();
				offset.X0 = pos[2].AsInt;
				offset.Y0 = pos[3].AsInt;
				offset.X1 = pos[4].AsInt;
				offset.Y1 = pos[5].AsInt;
				i.Offset = offset;
			}
			if(data["name"] != null)
				i.InstanceName = (string)data["name"];
			if(data["x"] != null)
			{
				JSONArray v = data["x"].AsArray;
				i.Position = new IntPoint(v[0].AsInt, v[1].AsInt);
			}

			if(data["pp"] != null)
			{
				JSONNode pps = data["pp"];
				foreach(JSONNode p in pps)
				{
					// Popup coordinates are stored in hundredths, and y flips sign. For example
					// x=150 and y=40 become 1.5 and -0.4.
					i.addPopupPoint((string)p["n"],  p["x"].AsInt*0.01f, p["y"].AsInt * -0.01f);
				}
			}

            if(data["ag"]  != null)
                i.AnimationGroups = _parseAnimationGroups(data["ag"]);

			return i;
		}

		/// <summary>
		/// A null node gives the shared OVAnimationGroups.Empty instead of a new instance; any
		/// other node is handed to Init.
		/// </summary>
		static OVAnimationGroups _parseAnimationGroups(JSONNode data)
		{
			if(data == null)
				return OVAnimationGroups.Empty;

			OVAnimationGroups result = new OVAnimationGroups();

			result.Init(data);

			return result;
		}

		/// <summary>
		/// Builds a composite view. Its size is optional, its children come from "+", and its
		/// optional "zones" list cell indices.
		/// </summary>
		static ObjectViewInfoComplex _parseComplex(JSONNode data)
		{
			ObjectViewInfoComplex c = new ObjectViewInfoComplex();

			_parseBase(c, data);
			if(data["size"] != null)
			{
				JSONArray size = data["size"].AsArray;
				c.Width = size[0].AsInt;
				c.Height = size[1].AsInt;
			}

			JSONNode items = data["+"];
			// Unlike _parseSimple, a complex entry gets no fallback asset; it stays null when
			// "asset" is absent.
			c.AssetId = (data["asset"] != null) ? (string)data["asset"] : null;
			for(int k = 0; k < items.Count; k++)
			{
				JSONNode d = items[k];
				// The asset is copied from the child's own id before that id is rewritten below,
				// so the child keeps its short id as its asset name.
				if(d["id"] != null && d["asset"] == null)
					d["asset"] = d["id"];

				// Child ids are made unique under the parent. For example, in parent "farm" a
				// child named "door" becomes "farm.door", and an unnamed child at index 2 becomes
				// "farm.2".
				if(d["name"] != null)
					d["id"] = c.Id + "." + (string)d["name"];
				else
                    d["id"] = c.Id + "." + k;

				ObjectViewInfo i = _parseSimple(d);
				// A non-touchable parent forces every child to be non-touchable; a touchable
				// parent leaves each child's own flag as it is.
				if(!c.Touchable)
					i.Touchable = false;
				c.Elements.Add(i);
			}

			if(data["zones"] != null)
			{
				items = data["zones"];
				foreach(JSONNode d in items)
				{
					string id = (string)d["n"];
					// Zones with a null "p", or with fewer than two values, are skipped and never
					// passed to SetZonePoints.
					if(d["p"].IsNull)
					{
						continue;
					}
					JSONNode p = d["p"];
					if(p.Count <= 1)
						continue;

					var arr = new List<IntPoint>();
					// The first value of "p" is the row width. Each value after it is a cell
					// index, turned into a point by Mat.indexToX and Mat.indexToY using that
					// width. For example [10, 23] passes index 23 with width 10.
					int cw = p[0].AsInt;
					for(int k = 1; k < p.Count; k++)
					{
						int index = (int)p[k];
						arr.Add(new IntPoint(Mat.indexToX(index, cw), Mat.indexToY(index, cw)));
					}
					c.SetZonePoints(id, arr);
				}
			}

			return c;
		}


		/// <summary>
		/// Fills the fields shared by simple and complex views. Optional keys leave their fields
		/// unchanged when absent.
		/// </summary>
		static private void _parseBase(ObjectViewInfoAbstract i, JSONNode data)
		{
			i.Id = (string)data["id"];
			if(data["scale"] != null)
				i.Scale = data["scale"].AsFloat;
			// All nine flags come from the one "bits" integer through ObjectViewInfoBits. When
			// "bits" is absent, none of them are touched.
			if(data["bits"] != null)
			{
				int bits = data["bits"].AsInt;
				i.Touchable = ObjectViewInfoBits.GetTouchable(bits);
				i.IsPlain = ObjectViewInfoBits.GetPlain(bits);
				i.IsPopupTarget = ObjectViewInfoBits.GetPopupTarget(bits);
				i.Flip = ObjectViewInfoBits.GetFlip(bits);
				i.OverFilterDisable = ObjectViewInfoBits.GetOverFilterDisable(bits);
				i.IsMagicTouchActive = ObjectViewInfoBits.GetMagicTouchActive(bits);
				i.IsMagicTouchTarget = ObjectViewInfoBits.GetMagicTouchTarget(bits);
				i.IsVirtual = ObjectViewInfoBits.GetIsVirtual(bits);
				// The bit stores a disable flag, so it is negated to get EnableSpineB.
				i.EnableSpineB = !ObjectViewInfoBits.GetDisableSpineB(bits);
			}
			// Unlike the keys around it, "isoGroup" is read without a presence check, so IsoGroup
			// is always overwritten.
			i.IsoGroup = data["isoGroup"].AsBool;

			if(data["zl"] != null)
				i.ZLayer = data["zl"].AsInt;
			if(data["zs"] != null)
				i.ZSize = data["zs"].AsInt;
			if(data["sortType"] != null)
				i.IsoSortType = data["sortType"].AsInt;
		}

		/// <summary>
		/// Copies a JSON array of arrays into a jagged string array. Rows may differ in length.
		/// </summary>
		static string[][] readStringArray2D(JSONArray jsonArray)
		{
			var result = new string[jsonArray.Count][];
			for(int i=0; i<result.Length; i++)
			{
				var jsonArr1 = jsonArray[i].AsArray;
				var arr1 = new string[jsonArr1.Count];
				result[i] = arr1;
				for(int j=0; j<arr1.Length; j++)
				{
					arr1[j] = jsonArr1[j];
				}
			}
			return result;
		}

	}
}
