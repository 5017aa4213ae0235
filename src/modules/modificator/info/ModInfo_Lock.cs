/*
 * Subclass of ModInfo_Base that adds no members, so it parses with the base parse.
 */
namespace Brirerix.modules.modificator.info
{
    public class ModInfo_Lock : ModInfo_Base
    {
    }
}
