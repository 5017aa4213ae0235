// Stand-in for SimpleJSON's JSONNull: a JSON null, also answered for an absent key or index; it compares equal to null.
using System.Text;

namespace SimpleJSON
{
	public class JSONNull : JSONNode
	{
		internal static readonly JSONNull Missing = new JSONNull();

		public override string Value => "null";
		public override bool IsNull => true;
		public override bool AsBool => false;
		public override double AsDouble => 0;
		internal override void Write(StringBuilder sb) => sb.Append("null");
	}
}
