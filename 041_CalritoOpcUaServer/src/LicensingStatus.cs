namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The server and client license status.
    /// </summary>
    public enum LicensingStatus
    {
        /// <summary>
        /// Application is ok or status is unknown.
        /// </summary>
        Ok,
        /// <summary>
        /// Server has no valid license
        /// </summary>
        Expired,
        /// <summary>
        /// Server license could not be read.
        /// </summary>
        Invalid
    }
}
