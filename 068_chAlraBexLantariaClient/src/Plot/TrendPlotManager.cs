using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Plot manager plugin class for trend plots
    /// </summary>
    internal class TrendPlotManager : ISubPlotManager
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TrendPlotManager()
        {
            Id = new Guid( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADHCOEJCDMB9NGXE9C2EMNSD());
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
            return documentModel is TrendPlotModel;
        }

        /// <summary>
        /// Retrieve the additional series to remove for this manager
        /// </summary>
        /// <param name="seriesDocumentModel">Serie document model</param>
        /// <param name="seriesToRemove">Series ready to be removed</param>
        /// <returns>Additional series <see cref="ISeries"/> to be removed</returns>
        public IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove)
        {
            // Only trend plot models are accepted because their data series and machine units are
            // needed.
            if (!(seriesDocumentModel is TrendPlotModel trendPlotModel))
            {
                throw new ArgumentException( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADFDEKKDZJ1CORMXQEUTVT(), CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADFCEKKDZJ1CORMXQEUTVT() );
            }

            //cannot 'return new AlarmStatusTrendSeries[0];' because it may remove document child nodes too
            IEnumerable<IDataSeries> remainingSeries = trendPlotModel.DataSeries.Except(seriesToRemove.OfType<IDataSeries>());

            // A machine unit is dropped only when no remaining data series still belongs to it;
            // series without a machine unit are ignored.
            IEnumerable<Guid> machineUnitsToRemove = seriesToRemove.OfType<IDataSeries>().Select(s => s.MachineUnit).Where(mu => mu != null).Distinct().Except(remainingSeries.Select(s => s.MachineUnit)).Select(m => m.Id);
            // Only machine series of those units are returned, so series with entity identifiers
            // are never added here. The sequence is lazy and is evaluated when enumerated.
            return trendPlotModel.Series.Where(s => s.DataIdentifier is MachineSeriesDataIdentifier msdi && machineUnitsToRemove.Contains(msdi.Id));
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
            if (!(seriesDocumentModel is TrendPlotModel trendPlotModel))
            {
                throw new ArgumentException( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADGCOEJCDMB9NGXE9C2EMNSD(), CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADHDEKKDZJ1CORMXQEUTVT());
            }

            // The modules type filter stays visible only when the base dimension is rotation
            // speed.
            bool hideModulesTypeFilter = !Equals( trendPlotModel.BaseDimensionType, SeriesDimensionType.RotationSpeed );
            if (!TrendDocumentModelFilterDataProvider.Instance.TryCreateFilterDescriptors(seriesDocumentModel.SplitModeDescriptor,
                                                                                          hideModulesTypeFilter,
                                                                                          out IEnumerable<SeriesDataFilterDescriptors> filterDescriptors))
            {
                throw new NotSupportedException( CPPPFHH0CNN5WP87.IAZL3YBMUFVBALAA1JVCAICOKRWBFNDHBGADJDEKKDZJ1CORMXQEUTVT());
            }

            // One identifier per entity and filter descriptor, e.g. 2 entities with 3 descriptors
            // give 6 identifiers.
            IEnumerable<ISeriesDataIdentifier> measurementDataSeriesDataIdentifiers = dataIdentifiers.SelectMany(de => filterDescriptors.Select(d => new DataEntitySeriesDataIdentifier(de.Id,
                                                                                                                                                                                    de.SubId,
                                                                                                                                                                                    d)));

            //add machineunits for alarm status
            IEnumerable<ISeriesDataIdentifier> machineSeriesDataIdentifiers = trendPlotModel.DataSeries.Select(s => s.MachineUnit).Where(mu => mu != null)
                .Distinct().Select(machine => new MachineSeriesDataIdentifier(machine.Id));

            // Union removes identifiers that compare equal, so a machine unit shared by many
            // series yields one identifier.
            return measurementDataSeriesDataIdentifiers.Union(machineSeriesDataIdentifiers);
        }

        /// <summary>
        /// Extract the DataEntity to use for creating PlotMeasurements from a main DataEntity. (Ex: For <see cref="IWaveformDataEntity"/> => extract the AbsoluteTime DataEntity).
        /// </summary>
        /// <param name="mainDataEntity">Main DataEntity</param>
        /// <returns>DataEntity to use</returns>
        public IDataEntity GetDataEntityToUse( IDataEntity mainDataEntity )
        {
            return mainDataEntity;
        }
        #endregion
    }
}
