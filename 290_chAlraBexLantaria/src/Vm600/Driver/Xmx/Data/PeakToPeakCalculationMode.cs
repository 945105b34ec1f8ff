using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public enum PeakToPeakCalculationMode : byte
	{
		Extract = (byte)Xmc16DataClassId.Extract,
		Spectrum = (byte)Xmc16DataClassId.Spectrum,
		Waveform = (byte)Xmc16DataClassId.Waveform,
		FullSpectrum = (byte)Xmc16DataClassId.FullSpectrum,
		OrbitWaveform = (byte)Xmc16DataClassId.OrbitWaveform
	}
}
