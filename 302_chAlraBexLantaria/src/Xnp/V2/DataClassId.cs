/*
 * Byte codes naming classes of Xnp data, running from 0x01 to 0x18 with 0x04 and 0x05 unused.
 * Because the underlying type is byte, a single received byte casts straight to a code.
 */
namespace ch.AlraBex.Lantaria.Xnp.V2
{
    public enum DataClassId : byte
    {
        PrincipalModeExtractedData = 0x01,
        PrincipalModeSpectrum = 0x02,
        PrincipalModeWaveform = 0x03,
        DirectModeWaveform = 0x06,
        DirectModeTacho = 0x07,
        Temperatures = 0x08,
        Voltages = 0x09,
        DirectModeFilteredWaveform = 0x10,
        Status = 0x0A,
        Events = 0x0B,
        ConditionMonitoringExtractedData = 0x0C,
        ConditionMonitoringSpectrum = 0x0D,
        ConditionMonitoringWaveform = 0x0E,
        PerformanceData = 0x0F,
        PrincipalModeOrbit=0x010,
        PrincipalModeFilteredOrbit=0x011,
        FullSpectrum=0x012,
        ShaftCenterline=0x013,
        NotApplicable=0x014,
        DualDynamic = 0x15,
        SingleComplexIndependentTransientData = 0x16,
        DualComplexIndependentTransientData = 0x17,
        ModuleVoltagesTemperaturesData = 0x18
    }
}
