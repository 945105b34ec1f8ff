using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot;

public interface IWaveformPointDataEntityDataSourceWrapper
{
	SamplingMode SamplingMode { get; }
}
