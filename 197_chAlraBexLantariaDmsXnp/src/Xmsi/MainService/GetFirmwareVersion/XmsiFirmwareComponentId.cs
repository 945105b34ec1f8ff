namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService.GetFirmwareVersion {

    /// <summary>
    /// Identifies the parts of an XMSi node software package.
    /// </summary>
    public enum XmsiFirmwareComponentId : int {

       /// <summary>
        /// Identifies the netx mac address
        /// </summary>
        NetxMacAddress = 0x0000
    }
}
