namespace ch.AlraBex.Lantaria.Data.Opc;

public enum OpcQualitySubStatus : byte
{
    BadNonSpecific = 0x00,
    BadConfigurationError = 0x04,
    BadNotConnected = 0x08,
    BadDeviceFailure = 0x0C,
    BadSensorFailure = 0x10,
    BadLastKnownValue = 0x14,
    BadCommFailure = 0x18,
    BadOutOfService = 0x1C,
    UncertainNonSpecific = 0x40,
    UncertainLastUsableValue = 0x44,
    UncertainSensorNotAccurate = 0x50,
    UncertainEngineeringUnitsExceeded = 0x54,
    UncertainSubNormal = 0x58,
    GoodNonSpecific = 0xC0,
    GoodLocalOverride = 0xD8
}
