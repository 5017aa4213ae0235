using System.Collections.Generic;

namespace Brirerix.ov.animations
{
	/// <summary>
	/// A group name and the animations that may play for it.
	/// </summary>
	public class OVAnimationGroup
	{
		public readonly string Name;
		public readonly List<string> AnimationNames = new List<string>();

		public OVAnimationGroup(string name)
		{
			Name = name;
		}
	}
}
