/*
 * Supplies the spectrum plot behaviour to the sub-plot factory for SpectrumPlotModel documents.
 * When the model's PeakHold is set, each plain data entity series identifier is followed by a
 * peak-hold identifier built from it. Removal follows both kinds: series correlated by data entity
 * id and peak-hold series correlated by peak-hold id go together with the chosen ones. Data
 * entities are used unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrumSubPlotManager : ISubPlotManager
    {
        public Guid Id { get; } = new Guid("{6F1A416A-A77F-4A68-BD4A-6227F894CEC6}");

        public int Priority => 100;

        public bool CanManage(SeriesDocumentModel documentModel)
        {
            return documentModel is SpectrumPlotModel;
        }

        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            List<ISeries> correlatedSeries = new List<ISeries>();

            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<DataEntitySeriesDataIdentifier>().Select(i => i.Id))
            {
                correlatedSeries.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier dataEntityIdentifier 
                                                                                && dataEntityIdentifier.Ids.Contains(dataEntityId)));
            }

            // In a second pass, a removed peak-hold series' Id is looked up only in the Ids of
            // other peak-hold identifiers, never in plain data entity identifiers.
            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<SpectrumPeakHoldSeriesDataIdentifier>().Select(i => i.Id))
            {
                correlatedSeries.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is SpectrumPeakHoldSeriesDataIdentifier dataEntityIdentifier 
                                                                                && dataEntityIdentifier.Ids.Contains(dataEntityId)));
            }

            // Except drops the series the caller already listed, so the result holds only
            // additional series, each once.
            return correlatedSeries.Except(seriesToRemove).Distinct().ToArray();
        }

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            if (!(seriesDocumentModel is SpectrumPlotModel spectrumPlotModel))
            {
                throw new ArgumentException(Resources.ERROR_MSG_SPECTRUM_MODEL_CASTING, nameof(seriesDocumentModel));
            }

            if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, true, out var filterDescriptors))
            { 
                throw new NotSupportedException(Resources.FilterDescriptorsFactory_TryCreateFilterDescriptors_ExceptionErrorMessage);
            }

            List<ISeriesDataIdentifier> list = new List<ISeriesDataIdentifier>();
            // State entity identifiers are ignored; each data entity is crossed with every filter
            // descriptor and keeps its own sub id.
            foreach (ILantariaDataEntityIdentifier de in entityIdentifiers.OfType<ILantariaDataEntityIdentifier>())
            {
                foreach (SeriesDataFilterDescriptors d in filterDescriptors)
                {
                    DataEntitySeriesDataIdentifier dataIdent = new DataEntitySeriesDataIdentifier(de.Id, de.SubId, d);
                    list.Add(dataIdent);
                    // The peak-hold identifier wraps the plain one just added and directly follows
                    // it. Example: one entity with descriptors d1 and d2 and PeakHold on gives
                    // four entries: plain d1, peak-hold d1, plain d2, peak-hold d2. With PeakHold
                    // off, only the two plain ones are added.
                    if (spectrumPlotModel.PeakHold)
                    {
                        list.Add(new SpectrumPeakHoldSeriesDataIdentifier(de.Id, dataIdent, d));
                    }
                }
            }
            return list ;
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            return mainDataEntity;
        }
    }
}
