// Stands in for the Unity engine.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		// The stand-in decodes no image: it reads the size from a PNG's header.
		public bool LoadImage(byte[] data)
		{
			// Only PNG data is accepted here, so JPG data gives false in this stub, though Unity's
			// LoadImage also decodes JPG.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		// The pivot is given normalised and kept in pixels, as Sprite.pivot reports it.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			texture == null ? null : new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), name = texture.name };
	}

	public class Shader : Object
	{
		/// <summary>
		/// This stub always gives a new shader with that name, while Unity's Shader.Find gives null
		/// when no shader has the name.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> _vectors = new Dictionary<string, Vector4>();

		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source)
		{
			shader = source.shader; name = source.name; color = source.color; mainTexture = source.mainTexture;
			foreach (KeyValuePair<string, Vector4> v in source._vectors) _vectors[v.Key] = v.Value;
		}

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public void SetVector(string name, Vector4 value) => _vectors[name] = value;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];

		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors32 = new Color32[0]; triangles = new int[0]; }
	}

	public class TextAsset : Object
	{
		readonly byte[] _bytes;
		internal TextAsset(byte[] bytes) { _bytes = bytes; }
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
		public string text => Encoding.UTF8.GetString(_bytes);
		public byte[] bytes => (byte[])_bytes.Clone();
		public override string ToString() => text;
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
		// The length of a WAV file, from its header; other formats are not read.
		internal static AudioClip FromFile(byte[] data)
		{
			var clip = new AudioClip();
			if (data.Length > 44 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE")
			{
				int byteRate = System.BitConverter.ToInt32(data, 28);
				if (byteRate > 0) clip.length = (float)(data.Length - 44) / byteRate;
			}
			return clip;
		}
	}

	// Holds what it is told to play; it makes no sound.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Pause or Stop, even after a clip that does not loop would
		/// have ended, unlike Unity.
		/// </summary>
		public void Play() => isPlaying = clip != null;
		public void Pause() => isPlaying = false;
		public void UnPause() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
	}
}
