namespace ch.AlraBex.Lantaria.Xnp
{
    /// <summary>
    /// Codes run from 0x00 to 0x25 with no gaps. New codes go at the end so existing numbers keep
    /// their meaning.
    /// </summary>
    public enum XnpErrorCode : int
    {
        /// <summary>
        /// The response status if some internal error occurs
        /// </summary>
        Failure = 0x00000000,
        /// <summary>
        /// The response status if a reason avoiding classification is evident.
        /// </summary>
        Unknown = 0x00000001,
        /// <summary>
        /// The response status if the version of the XNP protocol is not supported.
        /// </summary>
        XnpVersionNotSupported = 0x00000002,
        /// <summary>
        /// The response status if the response cannot be received within the allotted time.
        /// </summary>
        RequestReceiveTimeout = 0x00000003,
        /// <summary>
        /// The response status if the structure contained within the message is destined for another device architecture.
        /// </summary>
        WrongDevice = 0x00000004,
        /// <summary>
        /// The response status if the requested service is not supported.
        /// </summary>
        WrongService = 0x00000005,
        /// <summary>
        /// The response status if the requested command is not supported.
        /// </summary>
        UnknownCommand = 0x00000006,
        /// <summary>
        /// If the version of the command is not supported
        /// </summary>
        UnsupportedCommandVersion = 0x00000007,
        /// <summary>
        /// The response status when an unexpected response is received.
        /// </summary>
        UnexpectedAnswer = 0x00000008,
        /// <summary>
        /// The response status if a parameter is invalid.
        /// </summary>
        InvalidArgument = 0x00000009,
        /// <summary>
        /// The response status if the command is not supported.
        /// </summary>
        UnsupportedCommand = 0x0000000a,
        /// <summary>
        /// The response status if a command requested service from a device other than the one to which the command was sent has not been paired with the device to which the command was sent.
        /// </summary>
        NotPaired = 0x0000000b,
        /// <summary>
        /// The response status if the device refused the connection.
        /// </summary>
        ConnectionRefused = 0x0000000c,
        /// <summary>
        /// The response status if the device could not accept a connection due to a timeout.
        /// </summary>
        ConnectionTimeout = 0x0000000d,
        /// <summary>
        /// The response status when a CRC included in a command contains an incorrect value.
        /// </summary>
        CrcCheckFailed = 0x0000000e,
        /// <summary>
        /// The response status if the device could not change its configuration because data acquisition has already begun
        /// </summary>
        AcquisitionStarted = 0x0000000f,
        /// <summary>
        /// The response status if the device has not yet been configured.
        /// </summary>
        NotConfigured = 0x00000010,
        /// <summary>
        /// The passed xml configuration is too big
        /// </summary>
        ConfigurationFileSizeTooBig = 0x00000011,
        /// <summary>
        ///The device took to long to process some messages during configuration
        /// </summary>
        ProcessingMessagesTimeout = 0x00000012,
        /// <summary>
        /// The device is locked for maintenance
        /// </summary>
        ModuleLocked = 0x00000013,
        /// <summary>
        /// The monitoring configuration contains functions that take too much cpu resource compared to the CPU available
        /// </summary>
        MonitoringConfigurationCpuLoadTooHigh = 0x00000014,
        /// <summary>
        /// The signature check failed during loading new configuration
        /// </summary>
        SignatureCheckFailed = 0x00000015,
        /// <summary>
        /// Monitoring decision are in the configuration but no functions are running
        /// </summary>
        MonitoringConfiguredButNotRunning = 0x00000016,
        /// <summary>
        /// The device has been locked in failsafe mode. This state can be removed only by performing an ASIC Reset.
        /// </summary>
        ModuleLockedInFailsafe = 0x00000017,
        /// <summary>
        /// From here the codes carry no summaries; each is a separate numeric value.
        /// </summary>
        StatusIdNotAllowedForCommand = 0x00000018,
        UnableToParseSectionData = 0x00000019,
        ErrorReceivingResponse = 0x0000001a,
        NoRecordedData = 0x0000001b,
        /// <summary>
        /// Timeout is its own code, distinct from RequestReceiveTimeout (3) and ConnectionTimeout
        /// (13).
        /// </summary>
        Timeout = 0x0000001c,
        InhibitedForStateReason = 0x0000001d,
        SpecificError = 0x0000001e,
        ConfigurationError = 0x0000001f,
        SocketCommunicationError = 0x00000020,
        /// <summary>
        /// These two use XNP_E_ names but still follow the same sequence.
        /// </summary>
        XNP_E_DEVICE_BUSY = 0x00000021,
        XNP_E_SIGN_FAILED = 0x00000022,
        Mpc4gMainServiceNoPrivilege = 0x00000023,
        NackReceived = 0x00000024,
        DeviceCmNoRespond = 0x00000025
    }
}
