/*
 * Builds correlation plot series from static data entities. The identifier's type decides whether
 * the result is a Y-channel, an X-channel or a dual-channel series. IsApplicable admits only a
 * CorrelationPlotModel with at least one entity, all of them IStaticDataEntity, and an
 * IDataEntitySeriesDataIdentifier, and CreateSeries relies on those checks for its casts. The
 * single-channel paths fetch the entity's item collections through the getter delegate, build
 * filters from the identifier's descriptors and wrap both in a DataItemSeriesDataProvider, while
 * the dual path pairs two entities by id. Every series created here receives the
 * CorrelationSeriesDataManager held by the plot model's CorrelationSeriesManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorrelationSeriesFactory : ISeriesFactory
    {
        #region Public methods

        public bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier)
        {
            // Any() must come before All(), because All() is true for an empty array; without it
            // an empty selection would pass and later fail in Single().
            if (seriesDocumentModel is CorrelationPlotModel && entities.Any())
            {
                if (entities.All(e => e is IStaticDataEntity))
                {
                    return identifier is IDataEntitySeriesDataIdentifier;
                }
            }

            return false;
        }

        public IDataSeries CreateSeries(
            DataItemCollectionGetter dataItemCollectionGetter, 
            SeriesDocumentModel seriesDocumentModel,
            ILantariaEntity[] entities, 
            IEntitySeriesDataIdentifier identifier, 
            IAnalysisParameterManager analysisParameterManager, 
            StateItemCollection stateItemCollection)
        {
            // Cast is lazy and is enumerated again by each later Single() or Count(); it cannot
            // fail because IsApplicable already required every entity to be IStaticDataEntity.
            var staticDataEntities = entities.Cast<IStaticDataEntity>();

            // This cast is made for every case, including the dual-channel one that does not use
            // it, so it depends on IsApplicable having passed.
            var dataEntitySeriesDataIdentifier = (IDataEntitySeriesDataIdentifier)identifier;

            switch (identifier.Type)
            {
                case SeriesDataIdentifierType.YCorrelationSeriesDataIdentifier:
                
                    // Single() throws InvalidOperationException if more than one entity was
                    // passed, so a Y-channel series comes only from a one-entity selection.
                    var yDataEntity = staticDataEntities.Single();

                    IEnumerable<IDataEntityItemCollection> yDataItemCollections;
                    // The shared-data flag is fixed to true here, whereas the SeriesFactory
                    // subclasses compute it with UseSharedData; a false return from the getter
                    // becomes NotSupportedException.
                    if (dataItemCollectionGetter(yDataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out yDataItemCollections))
                    {
                        DataEntityItemCollectionFilters yDataEntityItemCollectionFilters;
                        // If the filter factory manager cannot build filters from the identifier's
                        // descriptors, no series is made and NotSupportedException is thrown.
                        if (
                            !DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors,
                                out yDataEntityItemCollectionFilters))
                        {
                            throw new NotSupportedException();
                        }

                        // The provider joins filters, identifier and collections, and its
                        // SeriesDataItemCollection is passed to the series together with the
                        // provider itself.
                        var yDataItemSeriesDataProvider = new DataItemSeriesDataProvider(yDataEntityItemCollectionFilters,
                            dataEntitySeriesDataIdentifier, yDataItemCollections);

                        return new YChannelCorrelationSeries(yDataEntity, (YCorrelationSeriesDataIdentifier)identifier,
                            yDataItemSeriesDataProvider, yDataItemSeriesDataProvider.SeriesDataItemCollection,
                            ((CorrelationPlotModel)seriesDocumentModel).CorrelationSeriesManager.CorrelationSeriesDataManager,
                            stateItemCollection);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }

                // Mirrors the Y-channel path, but casts to XCorrelationSeriesDataIdentifier and
                // builds an XChannelCorrelationSeries; Invoke behaves the same as the direct
                // delegate call above.
                case SeriesDataIdentifierType.XCorrelationSeriesDataIdentifier:

                    var xDataEntity = staticDataEntities.Single();

                    IEnumerable<IDataEntityItemCollection> xDataItemCollections;
                    if (dataItemCollectionGetter.Invoke(xDataEntity, true, seriesDocumentModel.Id, seriesDocumentModel.Type.Id, out xDataItemCollections))
                    {
                        DataEntityItemCollectionFilters xDataEntityItemCollectionFilters;
                        if (
                            !DataEntityItemCollectionFilterFactoryManager.Instance.TryCreateFilter(identifier.FiltersDescriptors,
                                out xDataEntityItemCollectionFilters))
                        {
                            throw new NotSupportedException();
                        }

                        var xDataItemSeriesDataProvider = new DataItemSeriesDataProvider(xDataEntityItemCollectionFilters,
                            dataEntitySeriesDataIdentifier, xDataItemCollections);

                        return new XChannelCorrelationSeries(xDataEntity, (XCorrelationSeriesDataIdentifier)identifier,
                            xDataItemSeriesDataProvider, xDataItemSeriesDataProvider.SeriesDataItemCollection,
                            ((CorrelationPlotModel)seriesDocumentModel).CorrelationSeriesManager.CorrelationSeriesDataManager,
                            stateItemCollection);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }

                case SeriesDataIdentifierType.CorrelationSeriesDataIdentifier:

                    // A dual series needs at least two entities; with one, null is returned
                    // instead of an exception, and the manager then still reports success with a
                    // null series.
                    if (staticDataEntities.Count() > 1)
                    {
                        var correlationSeriesDataIdentifier = (CorrelationSeriesDataIdentifier)identifier;

                        // The X and Y entities are found by matching Identifier.Id against XId and
                        // YId; Single() throws if no entity or more than one entity carries the
                        // id, for example two entities sharing one id.
                        return
                            new DualChannelCorrelationSeries(
                                ((CorrelationPlotModel)seriesDocumentModel).CorrelationSeriesManager.CorrelationSeriesDataManager,
                                staticDataEntities.Single(e => e.Identifier.Id == correlationSeriesDataIdentifier.XId),
                                staticDataEntities.Single(e => e.Identifier.Id == correlationSeriesDataIdentifier.YId),
                                correlationSeriesDataIdentifier,
                                stateItemCollection);
                    }
                    else
                    {
                        return null;
                    }

                // Any other identifier type is rejected here even though IsApplicable accepted it.
                default:

                    throw new NotSupportedException();
            } 
        }

        /// <summary>
        /// 2048 is far above the 1 and 2 returned by the other factories, so whenever this factory
        /// applies, the manager picks it over any of them that also apply.
        /// </summary>
        public int GetFactoryPriority()
        {
            return 2048;
        }

        #endregion
    } 
}
