/*
 * Builds the data series for a single hydro rotor data entity whose measurement identifier is the
 * layer rotor signature one. CreateSeries casts the entity and identifier without checking, so it
 * relies on IsApplicable having returned true for the same arguments. CreateSeries fetches the
 * entity's item collections through the supplied getter. It builds a filter from the identifier's
 * filter descriptors and wraps both in a DataItemSeriesDataProvider. It then hands the provider
 * and its item collection to HydroLayerRotorDataSeries, along with the document's data setting
 * mode and timestamp.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class HydroLayerRotorDataSeriesFactory : ISeriesFactory
    {
        #region ISeriesFactory Members

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Anything but exactly one entity is rejected, and a null array throws on Length
            // rather than returning false.
            if (entities.Length == 1)
            {
                var hydroRotorDataEntity = entities.Single() as HydroRotorDataEntity;

                if (hydroRotorDataEntity != null &&
                    hydroRotorDataEntity.MeasurementIdentifier == HydroGlobalProvider.DataEntityLayerRotorSignatureMeasurementId)
                {
                    // A matching entity is accepted only with a data-entity identifier, because
                    // CreateSeries casts to that interface.
                    return identifier is IDataEntitySeriesDataIdentifier;
                }
            }

            return false;
        }

        public IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, 
                                        SeriesDocumentModel seriesDocumentModel,
                                        ILantariaEntity[] entities, 
                                        IEntitySeriesDataIdentifier identifier,
                                        IAnalysisParameterManager analysisParameterManager,
                                        StateItemCollection stateItemCollection)
        {
            var dataEntity = (HydroRotorDataEntity)entities.Single();

            var dataEntityIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            // Always asks for shared data by passing true, unlike the pole and vector factories,
            // which ask their base class.
            if (dataItemCollectionGetter(dataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out var dataEntityItemCollections))
            {
                // A failed data fetch and a failed filter creation both end in
                // NotSupportedException, so this method never returns null.
                if (!DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors, out var filter))
                {
                    throw new NotSupportedException();
                }

                var dataProvider = new DataItemSeriesDataProvider(filter, dataEntityIdentifier, dataEntityItemCollections);

                return new HydroLayerRotorDataSeries(dataEntity,
                                                    dataEntityIdentifier, 
                                                    dataProvider,
                                                    dataProvider.SeriesDataItemCollection,
                                                    analysisParameterManager,
                                                    stateItemCollection,
                                                    seriesDocumentModel.DataSettingMode,
                                                    seriesDocumentModel.SpecificValueTimestamp);
            }

            throw new NotSupportedException();
        }

        public int GetFactoryPriority()
        {
            return 1025;
        }

        #endregion
    }
}
