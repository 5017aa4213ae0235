// Stand-in for SimpleJSON's JSONObject: a JSON object whose keys keep their insertion order.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public class JSONObject : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> _items = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[string key]
		{
			get
			{
				int i = IndexOf(key);
				// A missing key gives one shared JSONNull here, where SimpleJSON gives a lazy
				// placeholder that adds the key to this object once something is set on it.
				return i < 0 ? JSONNull.Missing : _items[i].Value;
			}
			set
			{
				var kv = new KeyValuePair<string, JSONNode>(key, value ?? new JSONNull());
				int i = IndexOf(key);
				if (i < 0) _items.Add(kv); else _items[i] = kv;
			}
		}

		public override JSONNode this[int index]
		{
			get { return index < 0 || index >= _items.Count ? JSONNull.Missing : _items[index].Value; }
			// A null value is stored as null here, where SimpleJSON stores a JSONNull in its
			// place.
			set { if (index >= 0 && index < _items.Count) _items[index] = new KeyValuePair<string, JSONNode>(_items[index].Key, value); }
		}

		public override int Count => _items.Count;
		public override IEnumerable<KeyValuePair<string, JSONNode>> Linq => _items;

		int IndexOf(string key) => _items.FindIndex(kv => kv.Key == key);

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < _items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				WriteString(sb, _items[i].Key);
				sb.Append(':');
				_items[i].Value.Write(sb);
			}
			sb.Append('}');
		}
	}
}
