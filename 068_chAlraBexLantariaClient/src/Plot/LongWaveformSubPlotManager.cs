/*
 * Supplies the long-waveform plot behaviour to the sub-plot factory for LongWaveformPlotModel
 * documents. When series are removed, it also removes other series that share a removed data
 * entity id. It turns selected entities into series identifiers. Waveform data entities are
 * redirected to their waveform point sub-entity, both in the identifiers built here and in
 * GetDataEntityToUse, so series identification and data lookup agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    internal class LongWaveformSubPlotManager : ISubPlotManager
    {
        public Guid Id { get; } = new Guid("{C4AA3C88-7EDC-459A-96A7-F383BA2C0C13}");

        /// <summary>
        /// Higher than the 100 used by the polar and spectrum managers, so the factory asks this
        /// manager before them.
        /// </summary>
        public int Priority => 200;

        public bool CanManage(SeriesDocumentModel documentModel)
        {
            return documentModel is LongWaveformPlotModel;
        }

        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            List<ISeries> correlatedSeries = new List<ISeries>();

            // Only removed series keyed by a DataEntitySeriesDataIdentifier drive the search;
            // other identifier kinds add nothing. Example: removing A with Id g, while the
            // document also holds B whose Ids contain g, adds B.
            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<DataEntitySeriesDataIdentifier>().Select(i => i.Id))
            {
                correlatedSeries.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier dataEntityIdentifier 
                                                                                && dataEntityIdentifier.Ids.Contains(dataEntityId)));
            }

            // Series the caller is already removing are dropped, so only the extra ones come back,
            // each once; an empty input gives an empty array.
            return correlatedSeries.Except(seriesToRemove).Distinct().ToArray();
        } 

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, true, out var filterDescriptors))
            {
                throw new NotSupportedException(Resources.FilterDescriptorsFactory_TryCreateFilterDescriptors_ExceptionErrorMessage);
            }

            List<ISeriesDataIdentifier> list = new List<ISeriesDataIdentifier>();
            // Every data entity is paired with every filter descriptor and always gets the
            // waveform point sub id, whatever its own sub id is. For example, 2 entities and 3
            // descriptors give 6 identifiers, listed before any state identifiers.
            list.AddRange(entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                                           .SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, DataEntitySubIdProvider.WaveformPointDataEntity, d))));
            list.AddRange(entityIdentifiers.OfType<ILantariaStateEntityIdentifier>()
                                           .SelectMany(stateEntityIdentifier => filterDescriptors.Select(d => new StateEntitySeriesDataIdentifier(stateEntityIdentifier.Id, d))));
            return list;
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            if (!(mainDataEntity is IWaveformDataEntity))
            {
                return mainDataEntity;
            }

            IDataEntity waveformPointDataEntity =
                mainDataEntity.GetSubDataEntity<IWaveformPointDataEntity>(DataEntitySubIdProvider.WaveformPointDataEntity);
            return waveformPointDataEntity;
        }
    }
}
