/*
 * Supplies the polar plot behaviour to the sub-plot factory for PolarPlotModel documents. When
 * series are removed, it also removes series whose data entity ids include a removed series' id.
 * Series identifiers are built only from data entity identifiers, and data entities are used
 * unchanged.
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
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    internal class PolarSubPlotManager : ISubPlotManager
    {
        public Guid Id { get; } = new Guid("{5667A102-C21F-452A-9B31-7F53E37A38E7}");

        public int Priority => 100;

        public bool CanManage(SeriesDocumentModel documentModel)
        {
            return documentModel is PolarPlotModel;
        }

        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            List<ISeries> correlatedSeries = new List<ISeries>();

            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<DataEntitySeriesDataIdentifier>().Select(i => i.Id))
            {
                // Matches every document series whose DataEntitySeriesDataIdentifier Ids contain
                // the removed id, including the removed series itself, which the final Except
                // strips out again.
                correlatedSeries.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier dataEntityIdentifier 
                                                                                && dataEntityIdentifier.Ids.Contains(dataEntityId)));
            }

            return correlatedSeries.Except(seriesToRemove).Distinct().ToArray();
        }

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            // The model is needed because the descriptor flag below depends on its base dimension;
            // any other model type is rejected with an ArgumentException.
            if (!(seriesDocumentModel is PolarPlotModel polarPlotModel))
            {
                throw new ArgumentException(Resources.ERROR_MSG_POLAR_MODEL_CASTING, nameof(seriesDocumentModel));
            }

            // The flag is false only when the plot's base dimension is RotationSpeed, whereas the
            // long-waveform and spectrum managers always pass true.
            bool hideRotationSpeedInSplitMode = polarPlotModel.BaseDimensionType != SeriesDimensionType.RotationSpeed;
            if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, hideRotationSpeedInSplitMode, out var filterDescriptors))
            {
                throw new NotSupportedException(Resources.FilterDescriptorsFactory_TryCreateFilterDescriptors_ExceptionErrorMessage);
            }

            // State entity identifiers are ignored, and each data entity keeps its own sub id. The
            // result is a deferred query over entityIdentifiers, so every enumeration re-evaluates
            // it and builds new identifier objects.
            return entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                                          .SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, de.SubId, d)));
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            return mainDataEntity;
        }
    }
}
