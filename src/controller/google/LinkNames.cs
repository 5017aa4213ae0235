namespace Brirerix.controller.google
{
    /// <summary>
    /// Platform types of the account links, as saved under "link.&lt;type&gt;".
    /// </summary>
    public static class LinkNames
    {
        public const int Google = model.platform.PlatformTypes.GOOGLE_ACCOUNT;
    }
}
