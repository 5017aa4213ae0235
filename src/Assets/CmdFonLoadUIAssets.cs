namespace Brirerix.assets
{
    /// <summary>
    /// Mapped as a UI singleton by AppConfig; nothing in the program calls it.
    /// </summary>
    public class CmdFonLoadUIAssets
    {
    }
}
