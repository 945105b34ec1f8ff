/*
 * Rank-10 factory that wraps a waveform point entity in a WaveformDataEntityDataSourceWrapper. The
 * entity is either the one given or the waveform point sub-entity of a data entity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class WaveformDataEntityDataSourceWrapperFactory : AbstractSeriesDocumentModelDataSourceWrapperFactory
{
    public override int Rank => 10;

    public override bool IsApplicable(ILantariaEntity entity)
    {
        // A data entity that has a waveform point sub-entity is accepted, and it is wrapped
        // through that child.
        return entity is IWaveformPointDataEntity || (entity is IDataEntity dataEntity && dataEntity.GetSubDataEntity<IWaveformPointDataEntity>(DataEntitySubIdProvider.WaveformPointDataEntity) != null);
    }

    public override ISeriesDocumentModelDataSourceWrapper GetInstance(ILantariaEntity entity)
    {
        var waveformDataEntity = entity as IWaveformPointDataEntity;
        if (waveformDataEntity == null)
        {
            var dataEntity = entity as IDataEntity;
            if (dataEntity != null)
            {
                waveformDataEntity = dataEntity.GetSubDataEntity<IWaveformPointDataEntity>(DataEntitySubIdProvider.WaveformPointDataEntity);
            }
        }

        // Reached only when GetInstance is called for an entity that IsApplicable would reject.
        if (waveformDataEntity == null)
        {
            throw new ArgumentException("entity not supported by factory");
        }

        return new WaveformDataEntityDataSourceWrapper(waveformDataEntity);
    }
}
