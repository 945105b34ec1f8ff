using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.DevicePackets
{
    internal partial class XmxWaveformDataPacket
    {
        private float[] GetData(XnpSectionCollection sectionCollection, float amplitudeConversionOffset)
        {
            var sizeElement = _configurationMapping[_waveformElement.SizeRef];
            var offsetElement = _configurationMapping[_waveformElement.OffsetRef];
            var size = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data, sizeElement.DataSizeOffset);
            var offset = (long)BitConverter.ToUInt32(sectionCollection[offsetElement.Section].Data, offsetElement.DataSizeOffset) * 4;
            var data = sectionCollection[offsetElement.Section].Data;
            if (offset + (long)size * 4 > data.Length)
            {
                throw new ArgumentException($"Source byte array is too small: available:{data.Length - offset} expected:{(long)size * 4}", nameof(sectionCollection));
            }
            var samples = new float[size];
            Buffer.BlockCopy(data, (int)offset, samples, 0, (int)size * 4);
            for (var i = 0; i < samples.Length; i++)
            {
                samples[i] += amplitudeConversionOffset;
            }
            return samples;
        }
    }
}
