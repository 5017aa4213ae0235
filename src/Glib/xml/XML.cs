using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Glib.xml
{
	/// <summary>
	/// Read-only view of one XmlElement. Typed attribute getters give the default when the attribute
	/// is absent or does not parse; GetChild gives null when there is no such child.
	/// </summary>
	public class XML
	{
		readonly XmlElement _element;

		public XML(XmlElement element)
		{
			_element = element ?? throw new ArgumentNullException(nameof(element));
		}

		public string Name() => _element.Name;

		public bool HasAttribute(string name) => _element.HasAttribute(name);

		public string GetAttribute(string name, string defaultValue = null)
		{
			return _element.HasAttribute(name) ? _element.GetAttribute(name) : defaultValue;
		}

		public int GetAttributeInt(string name, int defaultValue = 0)
		{
			return int.TryParse(GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		}

		public float GetAttributeFloat(string name, float defaultValue = 0f)
		{
			return float.TryParse(GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		}

		/// <summary>"true" or "1" (any case) give true, any other present value false.</summary>
		public bool GetAttributeBoolean(string name, bool defaultValue = false)
		{
			var s = GetAttribute(name);
			if (s == null) return defaultValue;
			s = s.Trim();
			return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Parts of the value split at the separator; empty when the attribute is absent or empty.</summary>
		public List<string> GetAttributeStringList(string name, char separator = ',')
		{
			var s = GetAttribute(name);
			return string.IsNullOrEmpty(s) ? new List<string>() : new List<string>(s.Split(separator));
		}

		/// <summary>Parts that are not numbers are skipped.</summary>
		public List<int> GetAttributeIntList(string name, char separator = ',')
		{
			var result = new List<int>();
			foreach (var part in GetAttributeStringList(name, separator))
				if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v)) result.Add(v);
			return result;
		}

		public int[] GetAttributeIntArray(string name, char separator = ',') => GetAttributeIntList(name, separator).ToArray();

		public bool HasChild(string name) => GetChild(name) != null;

		public XML GetChild(string name)
		{
			foreach (XmlNode node in _element.ChildNodes)
				if (node is XmlElement e && (name == "*" || e.Name == name)) return new XML(e);
			return null;
		}

		/// <summary>Child elements of that name in document order; "*" gives every child element.</summary>
		public XMLList GetChildren(string name)
		{
			var result = new XMLList();
			foreach (XmlNode node in _element.ChildNodes)
				if (node is XmlElement e && (name == "*" || e.Name == name)) result.Add(new XML(e));
			return result;
		}

		public XMLList Children() => GetChildren("*");

		public XMLList this[string name] => GetChildren(name);

		public override string ToString() => _element.OuterXml;
	}
}
