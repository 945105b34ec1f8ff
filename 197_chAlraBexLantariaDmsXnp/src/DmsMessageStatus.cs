namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using ch.AlraBex.Lantaria.Xnp.V2;

    public enum DmsMessageStatus : ushort
    {
        Ok = XnpGlobalStatus.SUCCESS,
        ReceivedNotSupportedCommand = XnpGlobalStatus.UNSUPPORTED_COMMAND,
        ReceivedInvalidArgument = XnpGlobalStatus.INVALID_ARGUMENT,
        ConfigurationAccessLocked = XnpGlobalStatus.MODULE_LOCKED,
        ReceivedInvalidConfigurationData = XnpGlobalStatus.INVALID_CONFIGURATION,
        OkMorePacketsAvailable = 0x3001,
        ReceivedInvalidChannel = 0x3002,
        ReceivedUnknownClassId = 0x3003,
    }
}
