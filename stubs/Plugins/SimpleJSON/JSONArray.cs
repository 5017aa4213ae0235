// Stand-in for SimpleJSON's JSONArray: an ordered list of JSON values.
using System.Collections.Generic;
using System.Text;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> _items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			// An index out of range gives one shared JSONNull here, where SimpleJSON gives a lazy
			// placeholder that joins this array once something is set on it.
			get { return index < 0 || index >= _items.Count ? JSONNull.Missing : _items[index]; }
			set
			{
				if (index < 0 || index >= _items.Count) _items.Add(value ?? new JSONNull());
				else _items[index] = value ?? new JSONNull();
			}
		}

		public override int Count => _items.Count;

		public override IEnumerable<KeyValuePair<string, JSONNode>> Linq
		{
			get { foreach (var n in _items) yield return new KeyValuePair<string, JSONNode>(null, n); }
		}

		public void Add(JSONNode item) => _items.Add(item ?? new JSONNull());

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < _items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				_items[i].Write(sb);
			}
			sb.Append(']');
		}
	}
}
