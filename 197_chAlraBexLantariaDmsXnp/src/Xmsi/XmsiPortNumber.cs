namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi {

    /// <summary>
    /// Defines the port numbers that are used by the LANTARIA nodes.
    /// </summary>
    public static class XmsiPortNumber {

        /// <summary>
        /// Identifies the main service port
        /// </summary>
        /// <note>Owner: Xmsi Team</note>
        public const int MAIN_SERVICE = 30740;

        /// <summary>
        /// Identifies XMSi UDP sysconfig service serial number prefix.
        /// </summary>
        public const string UDP_SYSCONFIG_SERVICE_SERIALNUMBER_PREFIX = "vm-xmsi-";
    }
}
