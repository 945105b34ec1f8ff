using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Plot manager plugin class for polar plots
    /// </summary>
    internal class PolarPlotManager : ISubPlotManager
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PolarPlotManager()
        {
            Id = new Guid( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADCCOEJCDMB9NGXE9C2EMNSD());
        }

        #endregion
        #region ISubPlotManager impl

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id
        {
            get;
        }

        /// <summary>
        /// Priority
        /// </summary>
        public int Priority => 100;

        /// <summary>
        /// Check if this plugin implementation will handle the DataEntitySeriesDataIdenfiers issued by the given document model
        /// </summary>
        /// <param name="documentModel">Document model</param>
        /// <returns>true if the manager will manage the generation of data identifiers, false otherwise</returns>
        public bool CanManage( SeriesDocumentModel documentModel )
        {
            return documentModel is PolarPlotModel;
        }

        /// <summary>
        /// Retrieve the additional series to remove for this manager
        /// </summary>
        /// <param name="seriesDocumentModel">Serie document model</param>
        /// <param name="seriesToRemove">Series ready to be removed</param>
        /// <returns>Additional series <see cref="ISeries"/> to be removed</returns>
        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            //remove all series - document models
            List<ISeries> sourceDataSeries = new List<ISeries>();
            // Only data-entity series carry an entity id; series with other identifier types add
            // nothing here.
            foreach (Guid dataEntityId in seriesToRemove.Select(s => s.DataIdentifier).OfType<DataEntitySeriesDataIdentifier>().Select(i => i.Id))
            {
                // Any series whose identifier includes the removed entity id goes too, so every
                // split-filter series of one entity is removed together.
                sourceDataSeries.AddRange(seriesDocumentModel.Series.Where(s =>
                                                        s.DataIdentifier is DataEntitySeriesDataIdentifier dei && dei.Ids.Contains(dataEntityId)));
            }

            // The series already being removed are left out and duplicates are dropped; the result
            // is materialized so later changes to the model's series do not alter it.
            return sourceDataSeries.Except(seriesToRemove).Distinct().ToArray();
        }

        /// <summary>
        /// Get the series identifiers corresponding to the document model and data identifiers
        /// </summary>
        /// <param name="seriesDocumentModel">Document model</param>
        /// <param name="dataIdentifiers">Data identifier</param>
        /// <returns>The enumerable stream of <see cref="ISeriesDataIdentifier"/>, null otherwise</returns>
        /// <exception cref="ArgumentException">The supplied document model is not of the expected type</exception>
        /// <exception cref="NotSupportedException">A filter descriptor could not be created</exception>
        public IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaDataEntityIdentifier> dataIdentifiers)
        {
            // Only polar plot models are accepted because the base dimension type is read from the
            // model.
            if (!(seriesDocumentModel is PolarPlotModel polarPlotModel))
            {
                throw new ArgumentException( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADFDEKKDZJ1CORMXQEUTVT(), CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADFCEKKDZJ1CORMXQEUTVT() );
            }

            // The modules type filter stays visible only when the base dimension is rotation
            // speed.
            bool hideModulesTypeFilter = !Equals( polarPlotModel.BaseDimensionType, SeriesDimensionType.RotationSpeed );
            if (!TrendDocumentModelFilterDataProvider.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor,
                                                                                          hideModulesTypeFilter,
                                                                                          out IEnumerable<SeriesDataFilterDescriptors> filterDescriptors))
            {
                throw new NotSupportedException( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADEDEKKDZJ1CORMXQEUTVT());
            }

            // One identifier per entity and filter descriptor, e.g. 2 entities with 3 descriptors
            // give 6 identifiers; the entity's own sub-id is kept.
            return dataIdentifiers.SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id, de.SubId, d)));
        }

        /// <summary>
        /// Extract the DataEntity to use for creating PlotMeasurements from a main DataEntity. (Ex: For <see cref="IWaveformDataEntity"/> => extract the AbsoluteTime DataEntity).
        /// </summary>
        /// <param name="mainDataEntity">Main DataEntity</param>
        /// <returns>DataEntity to use</returns>
        public IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity)
        {
            return mainDataEntity;
        }
        #endregion
    }
}
