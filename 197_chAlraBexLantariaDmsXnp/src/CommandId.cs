namespace ch.AlraBex.Lantaria.Dms.Xnp {

    /// <summary>
    /// Defines the command identifiers for all LANTARIA nodes.
    /// </summary>
    public enum CommandId : int {

        /// <summary>
        /// Obtains the device information of an LANTARIA node.
        /// </summary>
        GetDeviceInfo = 0x0000,

        /// <summary>
        /// Initiates the pairing process with an LANTARIA node.
        /// </summary>
        RequestPairing = 0x1001,

        /// <summary>
        /// Initiates the process to force a pairing.
        /// </summary>
        ForcePairing = 0x1002,

        /// <summary>
        /// Configures Time of the LANTARIA Node.
        /// </summary>
        SetTime = 0x1004,

        /// <summary>
        /// Enables locating .
        /// </summary>
        Locate = 0x2001,

        /// <summary>
        /// Obtains the configuration of a specified LANTARIA node.
        /// </summary>
        GetConfiguration = 0x3001,

        /// <summary>
        /// Requests to send the debug information of an LANTARIA node.
        /// </summary>
        GetDebugInfo = 0x3004,

        /// <summary>
        /// Configures the identified LANTARIA node.
        /// </summary>
        SetConfiguration = 0x3002,

        /// <summary>
        /// Activates a configuration.
        /// </summary>
        ActivateConfiguration = 0x3003,

        /// <summary>
        /// Rolls back the configuration.
        /// </summary>
        RollbackConfiguration = 0x3004,

        /// <summary>
        /// Clears the current configuration.
        /// </summary>
        ClearConfiguration = 0x3005,

        /// <summary>
        /// Obtains the packet description of data packet.
        /// </summary>
        GetPacketDescription = 0x4001,

        /// <summary>
        /// Queries if new Measurement Data is available for download.Obsolete
        /// </summary>
        GetDataAvailability = 0x4002,

        /// <summary>
        /// Queries for data.
        /// </summary>
        GetData = 0x4003,

        /// <summary>
        /// Obtains the firmware version of an LANTARIA node.
        /// </summary>
        GetFirmwareVersion = 0x5001,

        /// <summary>
        /// Uploads the firmware to the LANTARIA node through a network.
        /// </summary>
        FirmwareUpgrade = 0x5002,

        /// <summary>
        /// Uploads the firmware to the LANTARIA node through a network and do not reboot.
        /// </summary>
        FirmwareUpgradeWithoutReboot = 0x5003,

        /// <summary>
        /// Reboots the LANTARIA node.
        /// </summary>
        Reboot = 0x5004,

        /// <summary>
        /// Obtains the Station Name, Location Id and Description for a XMSi node.
        /// </summary>
        GetGeneralStationDescription = 0x5005,

        /// <summary>
        /// Obtains configuration of time synchronization.
        /// </summary>
        GetTimeSynchronizationConfiguration = 0x6001,

        /// <summary>
        /// Sets the configuration of time synchronization.
        /// </summary>
        SetTimeSynchronizationConfiguration = 0x6002,

        /// <summary>
        /// Obtains The current IP V4 setting of the Ethernet interface of the LANTARIA Node.
        /// </summary>
        GetIpConfiguration = 0x7001,

        /// <summary>
        /// Sets the new IP V4 setting of the Ethernet interface of the LANTARIA Node.
        /// </summary>
        SetIpConfiguration = 0x7002,

        /// <summary>
        /// Starts or stops the LED test.
        /// </summary>
        TestLed = 0x8002,

        /// <summary>
        /// Activates the DSI.
        /// </summary>
        ActivateDsi = 0x9002,

        /// <summary>
        /// Obtains the measurement data of the LANTARIA Node directly
        /// </summary>
        GetDirectData = 0x4005,


        /// <summary>
        /// Queries if new direct measurement Data is available for download.Obsolete
        /// </summary>
        GetDirectDataAvailability = 0x4006,

        /// <summary>
        /// Bypasses a alarm on a sensor
        /// </summary>
        SensorBypass = 0x9003,
    }
} 
