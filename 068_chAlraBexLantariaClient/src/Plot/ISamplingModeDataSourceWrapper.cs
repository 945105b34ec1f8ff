/*
 * Data source wrapper that also exposes the sampling mode of its source.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal interface ISamplingModeDataSourceWrapper : ISeriesDocumentModelDataSourceWrapper
    {
        SamplingMode SamplingMode { get; }
    }
}
