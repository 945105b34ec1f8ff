using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

internal static class XmxDataEntityExtension
{
	public static Xmc16DataClassId GetPrincipalModeDataClassId(this XmxDataEntity dataEntity)
	{
		return dataEntity switch
		{
			XmxFullSpectrumDataEntity => Xmc16DataClassId.FullSpectrum,
			XmxSpectrumDataEntity => Xmc16DataClassId.Spectrum,
			XmxWaveformDataEntity => Xmc16DataClassId.Waveform,
			XmxOrbitDataEntity => Xmc16DataClassId.OrbitWaveform,
			XmxStaticDataEntity => Xmc16DataClassId.Extract,
			_ => Xmc16DataClassId.ProcessData
		};
	}
}
