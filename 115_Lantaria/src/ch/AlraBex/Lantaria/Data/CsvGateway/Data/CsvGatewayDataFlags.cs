/*
 * Byte quality codes: 0 to 28 are bad, 64 to 88 uncertain, 128 none, and 192 and above good. The
 * values overlap bitwise, for example 12 equals 4 | 8, so combining members yields other named
 * codes.
 */
using System;


namespace ch.AlraBex.Lantaria.Data.CsvGateway.Data
{
    [Flags]
    public enum CsvGatewayDataFlags : byte
    {
        None = 128,
        Good = 192,
        GoodLocalOverrideValueForced = 216,
        Bad = 0,
        BadConfigurationErrorInServer = 4,
        BadNotConnected = 8,
        BadDeviceFailure = 12,
        BadSensorFailure = 16,
        BadLastKnowValuePassed = 20,
        BadCommFailure = 24,
        BadItemSetInactive = 28,
        Uncertain = 64,
        UncertainLastUsableValueTimeoutOfSomeKind = 68,
        UncertainSensorNotAccurateOutsideOfLimits = 80,
        UncertainEngineeringUnitsExceeded = 84,
        UncertainValueFromMultipleSourcesWithLessThenRequiredGoodValues = 88
    }
}
