using UnityEngine;

namespace Brirerix.unityExt {

	public static class GameObjectExtensions
	{
		/// <summary>The path of the object in the scene hierarchy, such as "Root/Panel/Button".</summary>
		public static string GetFullName(this GameObject gameObject)
		{
			if (gameObject == null) return "null";
			var path = gameObject.name;
			for (var parent = gameObject.transform.parent; parent != null; parent = parent.parent)
				path = parent.name + "/" + path;
			return path;
		}
	}
}
