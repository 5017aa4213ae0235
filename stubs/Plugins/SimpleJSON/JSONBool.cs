// Stand-in for SimpleJSON's JSONBool: a JSON true or false.
using System.Text;

namespace SimpleJSON
{
	public class JSONBool : JSONNode
	{
		readonly bool _data;

		public JSONBool(bool data) { _data = data; }

		public override string Value => _data ? "true" : "false";
		public override bool AsBool => _data;
		public override double AsDouble => _data ? 1 : 0;
		internal override void Write(StringBuilder sb) => sb.Append(Value);
	}
}
