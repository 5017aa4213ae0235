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
		public int anisoLevel { get; set; } = 1;
		public Vector2 texelSize => new Vector2(width == 0 ? 0f : 1f / width, height == 0 ? 0f : 1f / height);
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
		public bool isReadable => true;

		public Color GetPixel(int x, int y) => _pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		public Color GetPixelBilinear(float u, float v) => GetPixel(Mathf.FloorToInt(u * width), Mathf.FloorToInt(v * height));
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) _pixels[y * width + x] = color; }
		public Color[] GetPixels() => Array.ConvertAll(_pixels, p => (Color)p);
		public Color32[] GetPixels32() => (Color32[])_pixels.Clone();
		public void SetPixels(Color[] colors) => _pixels = Array.ConvertAll(colors, c => (Color32)c);
		public void SetPixels32(Color32[] colors) => _pixels = (Color32[])colors.Clone();
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { this.width = width; this.height = height; _pixels = new Color32[width * height]; return true; }
		public byte[] GetRawTextureData() { var b = new byte[_pixels.Length * 4]; for (int i = 0; i < _pixels.Length; i++) { b[i * 4] = _pixels[i].r; b[i * 4 + 1] = _pixels[i].g; b[i * 4 + 2] = _pixels[i].b; b[i * 4 + 3] = _pixels[i].a; } return b; }
		// The encoded image is kept as it is: the stand-in decodes no image format but reads the PNG size.
		public bool LoadImage(byte[] data) => LoadImage(data, false);
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			Resize(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
			return true;
		}
		public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels32(Array.ConvertAll(new Color32[16], c => new Color32(255, 255, 255, 255))); return t; } }
		public static Texture2D blackTexture => new Texture2D(4, 4);
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect => rect;
		public Vector2 textureRectOffset => Vector2.zero;
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Vector4 border { get; private set; }
		public bool packed { get; internal set; }
		public Bounds bounds => new Bounds(new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit));
		public Texture2D associatedAlphaSplitTexture => null;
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
		public static int PropertyToID(string name) => name.GetHashCode();
		public bool isSupported => true;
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
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;

		T Get<T>(string name, T fallback) => _props.TryGetValue(name, out object v) && v is T t ? t : fallback;
		public bool HasProperty(string name) => _props.ContainsKey(name);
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
		public void EnableKeyword(string keyword) => _props["#" + keyword] = true;
		public void DisableKeyword(string keyword) => _props.Remove("#" + keyword);
		public bool IsKeywordEnabled(string keyword) => _props.ContainsKey("#" + keyword);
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
		public void SetVertices(System.Collections.Generic.List<Vector3> v) => vertices = v.ToArray();
		public void SetTriangles(int[] t, int submesh) => triangles = t;
		public void SetTriangles(System.Collections.Generic.List<int> t, int submesh) => triangles = t.ToArray();
		public void SetUVs(int channel, System.Collections.Generic.List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
		public void SetColors(System.Collections.Generic.List<Color32> c) => colors32 = c.ToArray();
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = default(Bounds); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; for (int i = 0; i < normals.Length; i++) normals[i] = Vector3.back; }
		public void MarkDynamic() { }
		public void UploadMeshData(bool markNoLongerReadable) { }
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
		public bool dynamic => true;
		public int fontSize { get; set; } = 16;
		public int lineHeight => fontSize;
		public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
		public bool HasCharacter(char c) => true;
		public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
