using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public enum PeakToPeakCalculationMode : byte
	{
		Extract = Xmc16DataClassId.Extract,
		Spectrum = Xmc16DataClassId.Spectrum,
		Waveform = Xmc16DataClassId.Waveform,
		FullSpectrum = Xmc16DataClassId.FullSpectrum,
		OrbitWaveform = Xmc16DataClassId.OrbitWaveform
    }
}
