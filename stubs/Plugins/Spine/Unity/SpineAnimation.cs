// Stand-in for Spine's SpineAnimation attribute: marks a string field as the name of an animation of a skeleton data asset.
using System;

namespace Spine.Unity
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimation : Attribute
	{
		public SpineAnimation(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
		{
			DataField = dataField;
		}

		// The field of the same script that holds the SkeletonDataAsset whose animations are meant.
		public string DataField { get; }
	}
}
