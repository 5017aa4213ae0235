using System.Collections.Generic;

namespace Brirerix.ov
{
	/// <summary>
	/// How a view is drawn; the config names a type by its index in List.
	/// </summary>
	public class ObjectViewType
	{
		public static readonly ObjectViewType Static = new ObjectViewType(0, "static");
		public static readonly ObjectViewType Gaf = new ObjectViewType(1, "gaf");
		public static readonly ObjectViewType Spine = new ObjectViewType(2, "spine");

		public static readonly List<ObjectViewType> List = new List<ObjectViewType> { Static, Gaf, Spine };

		public readonly int Index;
		public readonly string Name;

		private ObjectViewType(int index, string name)
		{
			Index = index;
			Name = name;
		}

		public override string ToString() => Name;
	}
}
