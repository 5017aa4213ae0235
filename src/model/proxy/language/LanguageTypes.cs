/*
 * Lists two language types, Ru and En, with Ru as zero.
 */
namespace Brirerix.model.proxy.language
{
    public enum LanguageTypes
    {
        Ru,
        En
    }
}
