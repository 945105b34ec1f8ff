using System;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;

public interface IWaveformProvider
{
	WaveformDescriptor GetWaveform(XmcDynamicProcessingBlock processingBlock, DateTime endTimeStamp, int pointCount, bool synchronized, TimeSpan deviceTimeConversionOffset);

	bool TryGetAvailableWaveformPeriod(out DateTime from, out DateTime to);
}
