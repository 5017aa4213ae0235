namespace Brirerix.modules.clan.emblems
{
	/// <summary>
	/// A clan emblem: an arms shape drawn with a texture. DEFAULT stands for "the default arms".
	/// </summary>
	public class EmblemItem
	{
		public const int DEFAULT = 0;

		public int arms = DEFAULT;
		public int textures = DEFAULT;

		public virtual bool isDefaultArms()
		{
			return arms == DEFAULT;
		}

		public virtual bool isEqual(EmblemItem item)
		{
			return item != null && item.arms == arms && item.textures == textures;
		}
	}
}
