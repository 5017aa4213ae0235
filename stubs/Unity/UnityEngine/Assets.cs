// Stands in for the Unity engine.
using System;
using System.Text;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, ETC2_RGBA8 = 47 }
	public enum SpriteMeshType { FullRect, Tight }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color32[] _pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width; this.height = height; format = textureFormat;
			_pixels = new Color32[width * height];
		}
		public TextureFormat format { get; private set; }

		public Color GetPixel(int x, int y) => _pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) _pixels[y * width + x] = color; }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { this.width = width; this.height = height; _pixels = new Color32[width * height]; return true; }
		// The encoded image is kept as it is: the stand-in decodes no image format but reads the PNG size.
		public bool LoadImage(byte[] data) => LoadImage(data, false);
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			Resize(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
			return true;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Vector4 border { get; private set; }
		public bool packed { get; internal set; }
		public Bounds bounds => new Bounds(new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit));
		public Vector2[] uv
		{
			get
			{
				float w = texture == null || texture.width == 0 ? 1f : texture.width, h = texture == null || texture.height == 0 ? 1f : texture.height;
				return new[] { new Vector2(rect.xMin / w, rect.yMax / h), new Vector2(rect.xMax / w, rect.yMax / h), new Vector2(rect.xMax / w, rect.yMin / h), new Vector2(rect.xMin / w, rect.yMin / h) };
			}
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) => Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
		{
			if (texture == null) return null;
			// pivot is given normalised and kept in pixels, as Sprite.pivot reports it.
			return new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit, border = border, name = texture.name };
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly System.Collections.Generic.Dictionary<string, object> _props = new System.Collections.Generic.Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source) { shader = source.shader; name = source.name; renderQueue = source.renderQueue; foreach (var p in source._props) _props[p.Key] = p.Value; }

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = -1;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		T Get<T>(string name, T fallback) => _props.TryGetValue(name, out object v) && v is T t ? t : fallback;
		public void SetColor(string name, Color value) => _props[name] = value;
		public Color GetColor(string name) => Get(name, Color.white);
		public void SetVector(string name, Vector4 value) => _props[name] = value;
		public Vector4 GetVector(string name) => Get(name, Vector4.zero);
		public void SetFloat(string name, float value) => _props[name] = value;
		public float GetFloat(string name) => Get(name, 0f);
		public void SetInt(string name, int value) => _props[name] = (float)value;
		public int GetInt(string name) => (int)Get(name, 0f);
		public void SetTexture(string name, Texture value) => _props[name] = value;
		public Texture GetTexture(string name) => Get<Texture>(name, null);
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		public int vertexCount => vertices.Length;
		public Bounds bounds { get; set; }

		public void Clear() => Clear(true);
		public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = default(Bounds); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] _bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { _bytes = bytes; }
		public string text => Encoding.UTF8.GetString(_bytes);
		public byte[] bytes => (byte[])_bytes.Clone();
		public override string ToString() => text;
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
		public int samples { get; internal set; }
		public int channels { get; internal set; } = 1;
		public int frequency { get; internal set; } = 44100;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
	}

	public class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
		public Material material { get; set; }
		public int fontSize { get; set; } = 16;
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
