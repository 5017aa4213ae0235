/*
 * Static table of UI icon asset links. Each link is built at type initialization from the UI atlas
 * bundle name with variant, a sprite name, and the UI atlas. The build, box, academy and both
 * completion icons share one sprite name. The two new-state icons share another, so each group
 * resolves to the same sprite unless its names are changed.
 */
using Brirerix.gui.utils;

namespace Brirerix.confs.addrInfo
{
    public static class IconKeys
    {
        public static readonly AssetLink BuildIcon  = AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_08", Atlases.UI);
        public static readonly AssetLink BoxIcon    = AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_08", Atlases.UI);
        public static readonly AssetLink AcademyIcon= AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_08", Atlases.UI);

		public static readonly AssetLink OrderNew   = AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_07", Atlases.UI);
		public static readonly AssetLink OrderComplete = AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_08", Atlases.UI);
            
        public static readonly AssetLink BalancerNew = AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_07", Atlases.UI);
        public static readonly AssetLink BalancerComplete = AssetLink.ImageFactoryMethod(Atlases.GetAtlasBundleNameWithVariant(Atlases.UI), "note_08", Atlases.UI);
    }
}
