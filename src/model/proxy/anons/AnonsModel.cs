/*
 * Announcement data: an id, an asset key and localized message text.
 */
using Brirerix.model.proxy.localizeText;

namespace Brirerix.model.proxy.anons
{
    public class AnonsModel
    {
        public int Id;
        public string AssetKey;
        public TextData Message;
    }
}
