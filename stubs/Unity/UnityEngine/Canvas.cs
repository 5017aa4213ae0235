// Stands in for the Unity engine.
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		float _scaleFactor = 1f;

		public Camera worldCamera { get; set; }
		// A nested canvas takes the root canvas's scale. A root canvas covers the screen at its scale, as in Unity; without a
		// camera it lies on the screen, so that world and screen points agree.
		public float scaleFactor
		{
			get { Canvas[] up = GetComponentsInParent<Canvas>(true); return up[up.Length - 1]._scaleFactor; }
			set
			{
				_scaleFactor = value;
				if (transform.parent != null || value <= 0f) return;
				transform.localScale = new Vector3(value, value, value);
				((RectTransform)transform).sizeDelta = new Vector2(Screen.width / value, Screen.height / value);
				if (worldCamera == null) transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			}
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
	}

	// Keeps what it was given to draw.
	public sealed class CanvasRenderer : Component
	{
		public Mesh mesh { get; private set; }
		public Material material { get; private set; }
		public Texture texture { get; private set; }

		public void SetMesh(Mesh mesh) => this.mesh = mesh;
		public void SetMaterial(Material material, Texture texture) { this.material = material; this.texture = texture; }
		public void Clear() { mesh = null; material = null; texture = null; }
	}

	public sealed class RectTransformUtility
	{
		static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			Ray ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
			var plane = new Plane(rect.rotation * Vector3.back, rect.position);
			worldPoint = Vector3.zero;
			if (!plane.Raycast(ray, out float enter) && !Mathf.Approximately(plane.GetDistanceToPoint(ray.origin), 0f)) return false;
			worldPoint = ray.GetPoint(enter);
			return true;
		}
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}

		// The bounds of child and the rect transforms under it, in root's space.
		public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
		{
			RectTransform[] rects = child.GetComponentsInChildren<RectTransform>(false);
			if (rects.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
			var corners = new Vector3[4];
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			foreach (RectTransform r in rects)
			{
				r.GetWorldCorners(corners);
				foreach (Vector3 c in corners) { Vector3 l = root.InverseTransformPoint(c); min = Vector3.Min(min, l); max = Vector3.Max(max, l); }
			}
			var b = new Bounds(min, Vector3.zero);
			b.Encapsulate(max);
			return b;
		}
	}
}
