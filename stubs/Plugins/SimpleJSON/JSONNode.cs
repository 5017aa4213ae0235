// Stand-in for SimpleJSON's JSONNode: the base of every JSON value, parsed through System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public abstract class JSONNode : IEnumerable<JSONNode>
	{
		public virtual JSONNode this[string key] { get { return JSONNull.Missing; } set { } }
		public virtual JSONNode this[int index] { get { return JSONNull.Missing; } set { } }
		public virtual int Count => 0;
		public virtual string Value => "";
		public virtual bool IsString => false;
		public virtual bool IsNumber => false;
		public virtual bool IsNull => false;
		public virtual IEnumerable<KeyValuePair<string, JSONNode>> Linq { get { yield break; } }
		public virtual double AsDouble => double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
		public int AsInt => (int)AsDouble;
		public float AsFloat => (float)AsDouble;
		/// <summary>
		/// A string that is neither true nor false counts as true in SimpleJSON whenever it is
		/// non-empty, but here it is true only when it parses as a non-zero number, so "yes" gives
		/// false.
		/// </summary>
		public virtual bool AsBool => bool.TryParse(Value, out var b) ? b : AsDouble != 0;
		public JSONArray AsArray => this as JSONArray;
		public JSONObject AsObject => this as JSONObject;

		public IEnumerator<JSONNode> GetEnumerator() { foreach (var kv in Linq) yield return kv.Value; }
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		internal abstract void Write(StringBuilder sb);
		public override string ToString() { var sb = new StringBuilder(); Write(sb); return sb.ToString(); }

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}

		public static JSONNode Parse(string aJSON)
		{
			using (var doc = JsonDocument.Parse(aJSON, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
				return From(doc.RootElement);
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var o = new JSONObject();
					foreach (var p in e.EnumerateObject()) o[p.Name] = From(p.Value);
					return o;
				case JsonValueKind.Array:
					var a = new JSONArray();
					foreach (var v in e.EnumerateArray()) a.Add(From(v));
					return a;
				case JsonValueKind.String: return new JSONString(e.GetString());
				case JsonValueKind.Number: return new JSONNumber(e.GetDouble());
				case JsonValueKind.True: return new JSONBool(true);
				case JsonValueKind.False: return new JSONBool(false);
				default: return new JSONNull();
			}
		}

		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = a is null || a is JSONNull;
			bool bNull = b is null || b is JSONNull;
			return aNull && bNull || ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) => !(a == b);
		public override bool Equals(object obj) => this == obj;
		public override int GetHashCode() => base.GetHashCode();

		public static implicit operator string(JSONNode d) => d == null ? null : d.Value;
		public static implicit operator JSONNode(string s) => s == null ? new JSONNull() : new JSONString(s);
		public static implicit operator int(JSONNode d) => d == null ? 0 : d.AsInt;
		public static implicit operator JSONNode(int n) => new JSONNumber(n);
	}
}
