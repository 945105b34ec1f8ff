namespace ch.AlraBex.Lantaria.Xnp
{
    public enum XnpStatusId : ushort
    {
        Ok = V2.XnpGlobalStatus.SUCCESS,
        Success = V2.XnpGlobalStatus.SUCCESS,
        NotSupported = V2.XnpGlobalStatus.UNSUPPORTED_COMMAND,
        InvalidParameter = V2.XnpGlobalStatus.INVALID_ARGUMENT,
        PairingAvailable = V2.XnpGlobalStatus.ALREADY_PAIRED,
        InvalidConfiguration = V2.XnpGlobalStatus.INVALID_CONFIGURATION,
        NoPacketsRecordedError = V2.XnpGlobalStatus.DATA_NOT_AVAILABLE,
        NoPacketSubscribedForData = 0x2002,
        GenericDataIsCurrentlyRecordedError = 0x2003,
        NoGenericDataRecordedError = 0x2004,
        UnknownValue = 0x3003,
        Failed = V2.XnpGlobalStatus.FAILED,
        ClassIdNotEnabledOnChannel = 0x2005
    }
}
