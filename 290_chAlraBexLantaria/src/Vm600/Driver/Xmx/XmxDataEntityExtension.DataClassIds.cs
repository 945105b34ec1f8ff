using System.Collections.Generic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

internal static partial class XmxDataEntityExtension
{
	public static IEnumerable<Xmc16DataClassId> GetDataClassIds(this XmxDataEntity dataEntity)
	{
		return dataEntity switch
		{
			XmxFullSpectrumDataEntity => new[] { Xmc16DataClassId.FullSpectrum, Xmc16DataClassId.Spectrum },
			XmxOrbitDataEntity => new[] { Xmc16DataClassId.OrbitWaveform, Xmc16DataClassId.Waveform },
			_ => new[] { dataEntity.GetPrincipalModeDataClassId() }
		};
	}
}
