namespace ch.AlraBex.Lantaria.Dms.Xnp.Redbox {

    /// <summary>
    /// Defines the port numbers that are used by the LANTARIA nodes.
    /// </summary>
    public static class RedboxPortNumber {

        /// <summary>
        /// Identifies RedBox UDP sysconfig service serial number prefix.
        /// </summary>
        public const string UDP_SYSCONFIG_SERVICE_SERIALNUMBER_PREFIX = "vm-redbox-";
    }
}
