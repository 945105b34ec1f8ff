/*
 * Kinds of hydro data, from per-pole values to rotor, vector and waveform forms.
 */
namespace ch.AlraBex.Lantaria.Data.Hydro
{
    public enum HydroDataType
    {
        PoleData = 0,

        ScalarData = 1,
        RotorData = 2,
        LayerRotorData = 3,
        VectorData = 4,
        Waveform = 5,
        StatorShapeWaveform = 6
    }
}
