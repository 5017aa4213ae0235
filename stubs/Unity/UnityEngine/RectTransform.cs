// Stands in for the Unity engine.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _sizeDelta = new Vector2(100f, 100f), _pivot = new Vector2(0.5f, 0.5f), _anchoredPosition;

		public RectTransform() { }

		Rect ParentRect => _parent is RectTransform p ? p.rect : default(Rect);
		// The point in the parent's space that anchoredPosition is measured from.
		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 a = _anchorMin + Vector2.Scale(_anchorMax - _anchorMin, _pivot);
				return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
			}
		}

		// As in Unity, the anchored position is kept: the local position follows the anchors, the pivot and the parent's rect.
		internal override Vector3 LocalPos
		{
			get { Vector2 r = AnchorReference; return new Vector3(_anchoredPosition.x + r.x, _anchoredPosition.y + r.y, _localPosition.z); }
			set { Vector2 r = AnchorReference; _anchoredPosition = new Vector2(value.x - r.x, value.y - r.y); _localPosition.z = value.z; }
		}

		public Vector2 pivot { get { return _pivot; } set { _pivot = value; } }
		public Vector2 anchorMin { get { return _anchorMin; } set { _anchorMin = value; } }
		public Vector2 anchorMax { get { return _anchorMax; } set { _anchorMax = value; } }
		public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }
		public Vector2 anchoredPosition { get { return _anchoredPosition; } set { _anchoredPosition = value; } }
		public Rect rect
		{
			get
			{
				Rect pr = ParentRect;
				Vector2 size = _sizeDelta + Vector2.Scale(_anchorMax - _anchorMin, pr.size);
				return new Rect(-_pivot.x * size.x, -_pivot.y * size.y, size.x, size.y);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(_sizeDelta, _pivot); }
			set
			{
				Vector2 d = value - offsetMin;
				_sizeDelta -= d;
				anchoredPosition += Vector2.Scale(d, Vector2.one - _pivot);
			}
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot); }
			set
			{
				Vector2 d = value - offsetMax;
				_sizeDelta += d;
				anchoredPosition += Vector2.Scale(d, _pivot);
			}
		}

		/// <summary>
		/// A null or short array throws here; Unity logs an error and leaves the array as it was.
		/// </summary>
		public void GetLocalCorners(Vector3[] corners)
		{
			Rect r = rect;
			corners[0] = new Vector3(r.xMin, r.yMin); corners[1] = new Vector3(r.xMin, r.yMax);
			corners[2] = new Vector3(r.xMax, r.yMax); corners[3] = new Vector3(r.xMax, r.yMin);
		}
		public void GetWorldCorners(Vector3[] corners)
		{
			GetLocalCorners(corners);
			for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
		}
	}
}
