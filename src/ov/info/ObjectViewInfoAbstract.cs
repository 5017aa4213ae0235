/*
 * Holds what simple and complex views share: identity, asset and prefab names, drawing flags,
 * sorting values, size, placement, named popup points and named zones of cells. The defaults give
 * a static, touchable view at full scale, loaded from the animation bundle, with no offset. Popup
 * points and zones live in dictionaries made on their first write, so reads on a view that never
 * got any return zero or null. Copy is a shallow clone, so the copy shares these dictionaries, the
 * Elements list and the animation groups with the original unless a subclass replaces them.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.confs.addrInfo;
using Brirerix.ov.animations;
using UnityEngine;

namespace Brirerix.ov.info
{
	/// <summary>
	/// What simple and complex views share: id, flags, sorting, popup points and zones.
	/// </summary>
	public abstract class ObjectViewInfoAbstract : IObjectViewInfo
	{
		private Dictionary<string, Vector2> _popupPoints;
		private Dictionary<string, List<IntPoint>> _zones;

		public string Id { get; set; }
		public abstract bool IsComplex { get; }
		public string UnityPrefabId { get; set; }
		public int UnityMultiPrefabCount { get; set; }
		public List<IObjectViewInfo> Elements { get; protected set; } = new List<IObjectViewInfo>();
		public string AssetId { get; set; }
		public string AssetBundleName { get; set; } = BundleKeys.AnimationAssetBundleName;
		public string Symbol { get; set; }
		public OVAnimationGroups AnimationGroups { get; set; } = OVAnimationGroups.Empty;
		public string InstanceName { get; set; }
		public ObjectViewType Type { get; set; } = ObjectViewType.Static;

		/// <summary>
		/// Scale is in percent, so 100 draws the view at its own size.
		/// </summary>
		public float Scale { get; set; } = 100;
		public bool Touchable { get; set; } = true;
		public bool IsPlain { get; set; }
		public bool IsPopupTarget { get; set; }
		public bool Flip { get; set; }
		public bool OverFilterDisable { get; set; }
		public bool IsMagicTouchActive { get; set; }
		public bool IsMagicTouchTarget { get; set; }
		public bool IsVirtual { get; set; }
		public bool EnableSpineB { get; set; } = true;
		public bool IsoGroup { get; set; }
		public int IsoSortType { get; set; }
		public int ZLayer { get; set; }
		public int ZSize { get; set; }
		public float Z { get; set; }
		public float Angle { get; set; }

		public int Width { get; set; }
		public int Height { get; set; }

		/// <summary>
		/// Flipping swaps the axes, as ObjectInfo.GetSize does.
		/// </summary>
		public int GetWidth(bool isFlipped) => isFlipped ? Height : Width;
		public int GetHeight(bool isFlipped) => isFlipped ? Width : Height;

		public ObjectViewOffset Offset { get; set; } = ObjectViewOffsetNone.inst;
		public IntPoint Position { get; set; }

		public void addPopupPoint(string name, float x, float y)
		{
			if (_popupPoints == null) _popupPoints = new Dictionary<string, Vector2>();
			// A null name is stored under the empty string because a dictionary key cannot be
			// null. A later point with the same name replaces the earlier one.
			_popupPoints[name ?? string.Empty] = new Vector2(x, y);
		}

		/// <summary>
		/// An unknown or null name gives the first point; a view with no points gives zero.
		/// </summary>
		public Vector2 GetPopupPoint(string name = null)
		{
			if (_popupPoints == null || _popupPoints.Count == 0) return Vector2.zero;
			Vector2 point;
			if (name != null && _popupPoints.TryGetValue(name, out point)) return point;
			// The fallback is the first point the dictionary enumerates, and that order is not
			// promised to be the order of adding.
			foreach (var p in _popupPoints.Values) return p;
			return Vector2.zero;
		}

		public virtual IObjectViewInfo GetPopupTarget() => this;

		public void SetZonePoints(string zoneName, List<IntPoint> points)
		{
			if (_zones == null) _zones = new Dictionary<string, List<IntPoint>>();
			// A repeated zone name replaces its list. The list is stored as given, so later
			// changes by the caller show through.
			_zones[zoneName] = points;
		}

		public List<IntPoint> GetZonePoints(string zoneName)
		{
			List<IntPoint> points;
			// Null for a null or unknown zone name, and for a view that has no zones at all.
			return _zones != null && zoneName != null && _zones.TryGetValue(zoneName, out points) ? points : null;
		}

		public virtual IObjectViewInfo Copy()
		{
			return (IObjectViewInfo)MemberwiseClone();
		}

		public void CopyPositionDataTo(IObjectViewInfo info)
		{
			// Moves only the placement; every other field of the target is left as it was.
			info.Offset = Offset;
			info.Position = Position;
		}

		public override string ToString() => Id;
	}
}
