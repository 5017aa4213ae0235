using System.Collections.Generic;
using SimpleJSON;

namespace Brirerix.ov.animations
{
	/// <summary>
	/// Animation groups of a view, read from {"group": ["anim1", "anim2"], ...}; playing a group
	/// plays one of its animations picked at random.
	/// </summary>
	public class OVAnimationGroups
	{
		/// <summary>
		/// Shared instance with no groups; it is never filled.
		/// </summary>
		public static readonly OVAnimationGroups Empty = new OVAnimationGroups();

		private static readonly System.Random _random = new System.Random();

		public Dictionary<string, OVAnimationGroup> Groups { get; } = new Dictionary<string, OVAnimationGroup>();

		public bool IsEmpty => Groups.Count == 0;

		public void Init(JSONNode data)
		{
			foreach (KeyValuePair<string, JSONNode> kvp in data.Linq)
			{
				var group = new OVAnimationGroup(kvp.Key);
				JSONArray names = kvp.Value.AsArray;
				for (int i = 0; i < names.Count; i++)
					group.AnimationNames.Add((string)names[i]);
				if (group.AnimationNames.Count > 0) Groups[kvp.Key] = group;
			}
		}

		public OVAnimationGroup GetGroup(string name)
		{
			OVAnimationGroup group;
			return name != null && Groups.TryGetValue(name, out group) ? group : null;
		}

		/// <summary>
		/// A name that is no group is returned as it is.
		/// </summary>
		public string GetRandomAnimationName(string name)
		{
			OVAnimationGroup group = GetGroup(name);
			if (group == null) return name;
			return group.AnimationNames[_random.Next(group.AnimationNames.Count)];
		}
	}
}
