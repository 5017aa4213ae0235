// Stands in for the Unity engine.
using System;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	[Flags] public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		float _scaleFactor = 1f;

		public delegate void WillRenderCanvases();
		public static event WillRenderCanvases willRenderCanvases;
		public static void ForceUpdateCanvases() => willRenderCanvases?.Invoke();

		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100f;
		public bool pixelPerfect { get; set; }
		public bool overrideSorting { get; set; }
		public bool overridePixelPerfect { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int renderOrder => sortingOrder;
		public float referencePixelsPerUnit { get; set; } = 100f;
		public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
		public float scaleFactor
		{
			get { return isRootCanvas ? _scaleFactor : rootCanvas.scaleFactor; }
			set { _scaleFactor = value; if (isRootCanvas && renderMode == RenderMode.ScreenSpaceOverlay) transform.localScale = new Vector3(value, value, value); }
		}
		public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
		public Canvas rootCanvas { get { Canvas c = this; foreach (Canvas p in GetComponentsInParent<Canvas>(true)) c = p; return c; } }
		public Rect pixelRect => new Rect(0f, 0f, Screen.width, Screen.height);
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	// Keeps what it was given to draw.
	public sealed class CanvasRenderer : Component
	{
		Color _color = Color.white;
		Material _material;
		Texture _texture;

		public Mesh mesh { get; private set; }
		public bool cull { get; set; }
		public bool cullTransparentMesh { get; set; }
		public bool hasPopInstruction { get; set; }
		public int materialCount { get; set; }
		public int absoluteDepth => transform.GetSiblingIndex();
		public bool hasMoved => false;

		public void SetMesh(Mesh mesh) => this.mesh = mesh;
		public void Clear() { mesh = null; _material = null; _texture = null; }
		public void SetMaterial(Material material, int index) { _material = material; materialCount = Math.Max(materialCount, index + 1); }
		public void SetMaterial(Material material, Texture texture) { _material = material; _texture = texture; materialCount = Math.Max(materialCount, 1); }
		public Material GetMaterial() => _material;
		public Material GetMaterial(int index) => _material;
		public void SetTexture(Texture texture) => _texture = texture;
		public void SetAlphaTexture(Texture texture) { }
		public void SetColor(Color color) => _color = color;
		public Color GetColor() => _color;
		public void SetAlpha(float alpha) => _color.a = alpha;
		public float GetAlpha() => _color.a;
		public float GetInheritedAlpha()
		{
			float a = _color.a;
			foreach (CanvasGroup g in GetComponentsInParent<CanvasGroup>()) { a *= g.alpha; if (g.ignoreParentGroups) break; }
			return a;
		}
		public void EnableRectClipping(Rect rect) { }
		public void DisableRectClipping() { }
		public void SetPopMaterial(Material material, int index) { }
	}

	public sealed class RectTransformUtility
	{
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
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
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
			ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 p) && rect.rect.Contains(p);
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);

		public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => CalculateRelativeRectTransformBounds(trans, trans);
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
