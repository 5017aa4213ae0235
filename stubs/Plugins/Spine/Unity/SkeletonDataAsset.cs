// Stand-in for Spine's SkeletonDataAsset: reads the animations and their lengths from the skeleton's Spine JSON.
using System.Text.Json;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset : ScriptableObject
	{
		public TextAsset skeletonJSON;
		SkeletonData _skeletonData;

		public SkeletonData GetSkeletonData(bool quiet)
		{
			if (_skeletonData != null) return _skeletonData;
			if (skeletonJSON == null)
			{
				if (!quiet) Debug.LogError("Skeleton JSON file not set for SkeletonData asset: " + name);
				return null;
			}
			var data = new SkeletonData();
			using (var doc = JsonDocument.Parse(skeletonJSON.text))
				if (doc.RootElement.TryGetProperty("animations", out var animations))
					foreach (var a in animations.EnumerateObject())
						data.Animations.Add(new Animation(a.Name, LastKeyTime(a.Value)));
			return _skeletonData = data;
		}

		// An animation lasts until its last key: the largest "time" anywhere in its timelines.
		static float LastKeyTime(JsonElement e)
		{
			float max = 0;
			if (e.ValueKind == JsonValueKind.Object)
				foreach (var p in e.EnumerateObject())
					max = Mathf.Max(max, p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetSingle() : LastKeyTime(p.Value));
			else if (e.ValueKind == JsonValueKind.Array)
				foreach (var v in e.EnumerateArray()) max = Mathf.Max(max, LastKeyTime(v));
			return max;
		}
	}
}
