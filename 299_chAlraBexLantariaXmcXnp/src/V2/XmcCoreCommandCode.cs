namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public enum XmcCoreCommandCode : ushort
{
    GetDeviceInfoRequest = 0x0000,
    GetDeviceInfoResponse = 0x0000,
    RequestPairingRequest = 0x1001,
    RequestPairingResponse = 0x1001,
    LocateRequest = 0x2001,
    LocateResponse = 0x2001,
    GetDebugInfo = 0x3004,
    GetPacketDescriptionRequest = 0x4001,
    GetPacketDescriptionResponse = 0x4001,
    GetDirectDataAvailabilityRequest = 0x4005,
    GetDirectDataAvailabilityResponse = 0x4005,
    GetDirectDataRequest = 0x4006,
    GetDirectDataResponse = 0x4006
}
