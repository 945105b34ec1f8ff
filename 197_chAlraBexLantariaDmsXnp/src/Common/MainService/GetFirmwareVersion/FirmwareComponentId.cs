namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion {

    /// <summary>
    /// Identifies the parts of an LANTARIA node software package.
    /// </summary>
    public enum FirmwareComponentId : int {

        /// <summary>
        /// Identifies the application version of the package.
        /// </summary>
        Applications = 0x0000,

        /// <summary>
        /// Identifies the base mac address
        /// </summary>
        MacAddress = 0x0001,

        /// <summary>
        ///  Identifies the field bus mac address
        /// </summary>
        MacAddressFieldbus = 0x0002,

        /// <summary>
        ///  Identifies the field bus port 1 mac address
        /// </summary>
        MacAddressFieldbusPort1 = 0x0003,

        /// <summary>
        ///  Identifies the field bus port 2 mac address
        /// </summary>
        MacAddressFieldbusPort2 = 0x0004,

        /// <summary>
        /// Identifies the Module Serial Number.
        /// </summary>
        ModuleSerialNumber = 0x0005,

        /// <summary>
        /// Identifies the Module Hardware PNR (OMS)
        /// </summary>
        ModuleHardwarePnr = 0x0006,

        /// <summary>
        /// Identifies the Module finished goods PNR (OMS)
        /// </summary>
        ModuleFinishedGoodPnr = 0x0007,


        /// <summary>
        /// Identifies the Base Serial Number.
        /// </summary>
        BaseSerialNumber = 0x0008,

        /// <summary>
        /// Identifies the Base Hardware PNR (OMS)
        /// </summary>
        BaseHardwarePnr = 0x0009,

        /// <summary>
        /// Identifies the Base finished goods PNR (OMS)
        /// </summary>
        BaseFinishedGoodPnr = 0x000A,

        /// <summary>
        /// The board entries continue the explicit numbering from 0x000B to 0x000F. Since every
        /// value is written out, reordering members keeps their numbers, but a new member needs its
        /// own unused value.
        /// </summary>
        PsuBoardIntVer = 0x000B,

        InterfaceBoardIntVer = 0x000C,

        DigitalBoardIntVer = 0x000D,

        InterconnectBoardIntVer = 0x000E,

        /// <summary>
        /// BaseBoardIntVer (0x000F) is the highest defined value; a larger number cast to this enum
        /// matches no member.
        /// </summary>
        BaseBoardIntVer = 0x000F,
    }
}
