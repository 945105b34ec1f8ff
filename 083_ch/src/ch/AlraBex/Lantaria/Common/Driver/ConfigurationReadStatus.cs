namespace ch.AlraBex.Lantaria.Common.Driver {
    /// <summary>
    /// Status values describing the (last) attempt to read the <see cref="IDevice"/>
    /// configuration. The enumeration values are sorted by precedence in the order of
    /// increasing value, with the highest value also the most authoritative.
    /// </summary>
    public enum ConfigurationReadStatus {
        /// <summary>
        /// Keep this order: a higher value means a more authoritative status.
        /// </summary>
        NotRead,
        FailedToRead,
        ReadFromLocalConfiguration,
        ReadFromRemoteDevice,
        Reading
    }
}
