using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    internal class AbsoluteOrbitSubPlotManager : ISubPlotManager
    {
        public Guid Id { get; } = new Guid("{D259FF63-D4B9-4A43-9B7F-7C600001729A}");

        public int Priority => 100;

        public bool CanManage(SeriesDocumentModel documentModel)
        {
            return documentModel is OrbitPlotModel;
        }

        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            List<ISeries> correlatedSeries = new List<ISeries>();

            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<DataEntitySeriesDataIdentifier>().Select(i => i.Id))
            {
                correlatedSeries.AddRange(seriesDocumentModel.Series.Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier dataEntityIdentifier 
                                                                                && dataEntityIdentifier.Ids.Contains(dataEntityId)));
            }

            return correlatedSeries.Except(seriesToRemove).Distinct().ToArray();
        }

        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers)
        {
            if (!SeriesDataFilterDescriptorFactoryManager.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor, true, out var filterDescriptors))
            {
                throw new NotSupportedException(Resources.FilterDescriptorsFactory_TryCreateFilterDescriptors_ExceptionErrorMessage);
            }

            return entityIdentifiers.OfType<ILantariaDataEntityIdentifier>()
                                          .SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, de.SubId, d)));
        }

        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            return mainDataEntity;
        }
    }
}
