/*
 * Handles sub-plots for LongWaveformPlotModel documents. GetSeriesIdentifiers points every
 * generated identifier at the waveform-point sub-entity, and GetDataEntityToUse swaps a waveform
 * entity for that same sub-entity, so the two keep series and measurements on one source.
 * GetAdditionalSeriesToRemove extends a removal to every other series that shares a data-entity id
 * with a removed one.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class OrderGraphSubPlotManager : ISubPlotManager
    {
        #region Constructor

        public OrderGraphSubPlotManager()
        {
            Id = new Guid( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADFPTEN6VBDAOCZESDRADQ1QRBFNWL1VM0);
        }

        #endregion
        #region ISubPlotManager impl

        public Guid Id { get; }

        public int Priority => 200;

        public bool CanManage( SeriesDocumentModel documentModel )
        {
            return documentModel is LongWaveformPlotModel;
        }

        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            //remove all series - document models
            List<ISeries> sourceDataSeries = new List<ISeries>();
            // Only DataEntitySeriesDataIdentifier ids are gathered, and removed series with any
            // other identifier type add nothing.
            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<DataEntitySeriesDataIdentifier>().Select(i => i.Id))
            {
                // A series matches when any of its Ids equals the removed id, so it can be added
                // once for each such id.
                sourceDataSeries.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier dei &&
                                                                                dei.Ids.Contains(dataEntityId)));
            }

            // Example: removing A with id g from a model holding A and B, both carrying g, gives
            // [B].
            return sourceDataSeries.Except(seriesToRemove).Distinct().ToArray();
        }

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaDataEntityIdentifier> dataIdentifiers)
        {
            // The flag is always true here, whereas the polar and trend managers derive it from
            // BaseDimensionType.
            if( !TrendDocumentModelFilterDataProvider.Instance.TryCreateFilterDescriptors( seriesDocumentModel.SplitModeDescriptor, 
                                                                                           true,
                                                                                           out IEnumerable<SeriesDataFilterDescriptors> filterDescriptors ) )
            {
                // No identifiers are produced when descriptors cannot be built; the call fails
                // instead.
                throw new NotSupportedException( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADGCOEJCDMB9NGXE9C2EMNSD());
            }

            // Every entity is paired with every descriptor, so 2 entities and 3 descriptors yield
            // 6 identifiers. Each entity's own SubId is replaced by the waveform-point sub-id, and
            // the sequence is built lazily.
            return dataIdentifiers.SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, DataEntitySubIdProvider.WaveformPointDataEntity, d)));
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            // Entities that are not waveforms are returned unchanged.
            if( !( mainDataEntity is IWaveformDataEntity ) )
            {
                return mainDataEntity;
            }

            return mainDataEntity.GetSubDataEntity<IWaveformPointDataEntity>( DataEntitySubIdProvider.WaveformPointDataEntity );
        }
        #endregion
    }
}
