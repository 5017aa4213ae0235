/*
 * Two string prefix constants, obj and ui.
 */
namespace Brirerix.modules.modificator
{
    public class ModPrefixes
    {
        public const string Obj = "obj";
        public const string Ui = "ui";
    }
}
