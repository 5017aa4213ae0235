// Stands in for the Unity engine.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _sizeDelta = new Vector2(100f, 100f), _pivot = new Vector2(0.5f, 0.5f);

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

		public Vector2 anchorMin { get { return _anchorMin; } set { Keep(() => _anchorMin = value); } }
		public Vector2 anchorMax { get { return _anchorMax; } set { Keep(() => _anchorMax = value); } }
		public Vector2 pivot
		{
			get { return _pivot; }
			set
			{
				Vector2 size = rect.size;
				Vector2 shift = Vector2.Scale(value - _pivot, size);
				_pivot = value;
				localPosition += localRotation * Vector3.Scale(localScale, new Vector3(shift.x, shift.y, 0f));
			}
		}
		void Keep(System.Action change)
		{
			Vector2 ap = anchoredPosition;
			change();
			anchoredPosition = ap;
		}

		public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }
		public Vector2 anchoredPosition
		{
			get { Vector2 r = AnchorReference; return new Vector2(_localPosition.x - r.x, _localPosition.y - r.y); }
			set { Vector2 r = AnchorReference; _localPosition = new Vector3(value.x + r.x, value.y + r.y, _localPosition.z); }
		}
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
