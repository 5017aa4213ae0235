// Stand-in for SimpleJSON's JSONString: a JSON string value.
using System.Text;

namespace SimpleJSON
{
	public class JSONString : JSONNode
	{
		readonly string _data;

		public JSONString(string data) { _data = data; }

		public override string Value => _data;
		public override bool IsString => true;
		internal override void Write(StringBuilder sb) => WriteString(sb, _data);
	}
}
