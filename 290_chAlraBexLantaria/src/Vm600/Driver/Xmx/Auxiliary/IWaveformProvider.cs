using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary
{
	public interface IWaveformProvider
	{
		WaveformDescriptor GetWaveform(XmxDynamicProcessingBlock processingBlock, DateTime endTimeStamp, int pointCount, bool synchronized, TimeSpan deviceTimeConversionOffset);

		bool TryGetAvailableWaveformPeriod(out DateTime from, out DateTime to);
	}
}
