namespace ch.AlraBex.Lantaria.Server.Driver.Xmc
{
    using System;

    /// <summary>
    /// Global constant provider.
    /// </summary>
    internal static class XmcGlobalProvider
    {
        /// <summary>
        /// The Magic GUID of the Xm.n server driver package
        /// </summary>
        public static readonly PackageIdentifier PackageId = new PackageIdentifier(new Guid("2D8E8B72-0380-4AA4-AC86-1A2AAC31966D"));
    }
}
