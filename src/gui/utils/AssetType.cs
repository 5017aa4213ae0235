/*
 * Lists two asset kinds, Image and GameObject, with Image as zero.
 */
namespace Brirerix.gui.utils
{
    public enum AssetType
    {
        Image,
        GameObject
    }
}
