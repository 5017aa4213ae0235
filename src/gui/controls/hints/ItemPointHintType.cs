/*
 * Lists four hint kinds for item points, with Name as the default zero value.
 */
namespace Brirerix.gui.controls.hints
{
    public enum ItemPointHintType
    {
        Name,
        NameAndDescription,
        NameAndAccessInfo,
        LevelUpType
    }
}
