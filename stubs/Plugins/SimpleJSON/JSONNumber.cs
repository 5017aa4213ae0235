// Stand-in for SimpleJSON's JSONNumber: a JSON number value.
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public class JSONNumber : JSONNode
	{
		readonly double _data;

		public JSONNumber(double data) { _data = data; }

		public override string Value => _data.ToString("R", CultureInfo.InvariantCulture);
		public override bool IsNumber => true;
		public override double AsDouble => _data;
		internal override void Write(StringBuilder sb) => sb.Append(Value);
	}
}
