namespace Brirerix.Glib.web
{
    /// <summary>
    /// Log codes of the web layer.
    /// </summary>
    public static class LogStatusType
    {
        public const int WARNING = 1;
    }
}
