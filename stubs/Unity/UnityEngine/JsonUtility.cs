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
	// Writes what Unity serializes: public and [SerializeField] fields; enums as numbers.
	public static class JsonUtility
	{
		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))) yield return f;
		}

		/// <summary>
		/// Unity's JsonUtility also reads JSON and can pretty-print; this stub only writes compact
		/// JSON.
		/// </summary>
		public static string ToJson(object obj)
		{
			if (obj == null) return "";
			var sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object v)
		{
			switch (v)
			{
				case null: sb.Append("{}"); return;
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
			// Unity skips a field whose class lacks [Serializable], but this stub writes the
			// fields of any nested object.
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
	}
}
