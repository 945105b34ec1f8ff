namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The licensing feature.
    /// </summary>
    public enum LicenseFeature
    {
        /// <summary>
        /// Client license.
        /// </summary>
        Client,
        /// <summary>
        /// Server license.
        /// </summary>
        Server
    }
}
