/*
 * Data entity wrapper for waveform point entities. It adds the sampling mode, read from the parent
 * waveform entity on every access.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class WaveformDataEntityDataSourceWrapper : DataEntityDataSourceWrapper, IWaveformPointDataEntityDataSourceWrapper
{
    private readonly IWaveformPointDataEntity m_dataEntity;

    public SamplingMode SamplingMode => m_dataEntity.ParentWaveformDataEntity.Sampling.Mode;

    public WaveformDataEntityDataSourceWrapper(IWaveformPointDataEntity dataEntity) : 
        base(dataEntity)
    {
        m_dataEntity = dataEntity;
    }
}
