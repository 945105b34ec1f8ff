/*
 * Kinds of measured data and their output forms: scalar, vector, phasor, orbit, spectrum and
 * others. The members have implicit values from 0 in declaration order, so inserting one shifts
 * every later value.
 */
namespace ch.AlraBex.Lantaria.DataTypes
{
    public enum DataAndOutputType
    {
        ScalarAmplitude,
        ScalarPhase,
        ScalarFrequency,
        VectorAmplitudePhase,
        VectorAmplitudeAngle,
        PhasorAmplitudePhaseFrequency,
        FrequencyLineAmplitudeFrequency,
        FilteredOrbit,
        UnfilteredOrbit,
        Direct,
        Single,
        PhaseOrder,
        Gap,
        NotAvailableNotMonitored,
        DynamicTimeValue,
        DcAverage,
        FrequencySpectrum,
        G,
        Empty,
        Xy,
        VectorUnfiltered,
        SMaxUnfiltered
    }
}
