using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Driver.Vm600.Xnp;

internal partial class Mpc4g2DirectWaveformParser
{
	private float[] GetData(XnpSectionCollection sectionCollection)
	{
		ValueElement sizeElement = _configurationMapping[_waveformElement.SizeRef];
		ValueElement offsetElement = _configurationMapping[_waveformElement.OffsetRef];
		uint size = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data, sizeElement.DataSizeOffset);
		long offset = (long)BitConverter.ToUInt32(sectionCollection[offsetElement.Section].Data, offsetElement.DataSizeOffset) * 4;
		byte[] data = sectionCollection[offsetElement.Section].Data;
		if (offset + (long)size * 4 > data.Length)
		{
			throw new ArgumentException($"Source byte array is too small: available:{data.Length - offset} expected:{(long)size * 4}", nameof(sectionCollection));
		}
		float[] samples = new float[size];
		Buffer.BlockCopy(data, (int)offset, samples, 0, (int)size * 4);
		return samples;
	}
}
