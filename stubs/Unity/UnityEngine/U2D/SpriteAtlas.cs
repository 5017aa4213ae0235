// Stands in for the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		internal readonly List<Sprite> sprites = new List<Sprite>();

		// Each call gives a copy of the packed sprite, as in Unity.
		public Sprite GetSprite(string name)
		{
			Sprite s = sprites.Find(x => x.name == name);
			return s == null ? null : Instantiate(s);
		}
	}

	public static class SpriteAtlasManager
	{
		public static event Action<string, Action<SpriteAtlas>> atlasRequested;

		// Asks the game for a late-binding atlas by tag, as the engine does when a sprite of it is first shown.
		internal static bool Request(string tag, Action<SpriteAtlas> bind)
		{
			if (atlasRequested == null) return false;
			atlasRequested(tag, bind);
			return true;
		}
	}
}
