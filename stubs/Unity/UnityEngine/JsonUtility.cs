// Stands in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	// Writes and reads what Unity serializes: public and [SerializeField] fields; enums as numbers.
	public static class JsonUtility
	{
		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))) yield return f;
		}

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			var sb = new StringBuilder();
			Write(sb, obj);
			return prettyPrint ? JsonSerializer.Serialize(JsonDocument.Parse(sb.ToString()).RootElement, new JsonSerializerOptions { WriteIndented = true }) : sb.ToString();
		}

		static void Write(StringBuilder sb, object v)
		{
			switch (v)
			{
				case null: sb.Append(v is string ? "\"\"" : "{}"); return;
				case string s: sb.Append(JsonSerializer.Serialize(s)); return;
				case bool b: sb.Append(b ? "true" : "false"); return;
				case Enum e: sb.Append(Convert.ToInt64(e, CultureInfo.InvariantCulture)); return;
				case float f: sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); return;
				case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); return;
				case IConvertible c when v.GetType().IsPrimitive: sb.Append(c.ToString(CultureInfo.InvariantCulture)); return;
				case Object o: sb.Append("{\"instanceID\":").Append(o.GetInstanceID()).Append('}'); return;
				case IList l:
					sb.Append('[');
					for (int i = 0; i < l.Count; i++) { if (i > 0) sb.Append(','); Write(sb, l[i]); }
					sb.Append(']');
					return;
			}
			sb.Append('{');
			bool first = true;
			foreach (FieldInfo f in Fields(v.GetType()))
			{
				object fv = f.GetValue(v);
				if (fv == null && f.FieldType != typeof(string) && !typeof(IList).IsAssignableFrom(f.FieldType)) continue;
				if (!first) sb.Append(',');
				first = false;
				sb.Append(JsonSerializer.Serialize(f.Name)).Append(':');
				if (fv == null) sb.Append(f.FieldType == typeof(string) ? "\"\"" : "[]"); else Write(sb, fv);
			}
			sb.Append('}');
		}

		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
		public static object FromJson(string json, Type type)
		{
			object target = Activator.CreateInstance(type, true);
			FromJsonOverwrite(json, target);
			return target;
		}
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json)) return;
			using (JsonDocument doc = JsonDocument.Parse(json)) Fill(doc.RootElement, objectToOverwrite);
		}

		static void Fill(JsonElement e, object target)
		{
			foreach (FieldInfo f in Fields(target.GetType()))
				if (e.TryGetProperty(f.Name, out JsonElement v)) f.SetValue(target, Read(v, f.FieldType, f.GetValue(target)));
		}

		static object Read(JsonElement v, Type t, object current)
		{
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
			if (t.IsEnum) return Enum.ToObject(t, v.GetInt64());
			if (t == typeof(bool)) return v.GetBoolean();
			if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
			if (typeof(Object).IsAssignableFrom(t)) return current;
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
				foreach (JsonElement item in v.EnumerateArray()) list.Add(Read(item, et, null));
				if (!t.IsArray) return list;
				Array a = Array.CreateInstance(et, list.Count);
				list.CopyTo(a, 0);
				return a;
			}
			object o = current ?? Activator.CreateInstance(t, true);
			Fill(v, o);
			return o;
		}
	}
}
