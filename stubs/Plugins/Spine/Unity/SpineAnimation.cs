// Stand-in for Spine's SpineAnimation attribute: marks a string field as the name of an animation of a skeleton data asset.
using System;

namespace Spine.Unity
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimation : Attribute
	{
		public SpineAnimation(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{
		}
	}
}
