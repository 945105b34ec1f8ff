using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using System;


namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Expresses the data source used from the data handling module.
    /// </summary>
    public interface IDataHandlingDataProvider
    {
        /// <summary>
        /// Occurs, when the connection of a data source changed.
        /// </summary>
        event EventHandler<IDataHandlingDataProvider, EventArgs> ConnectionsChanged;

        /// <summary>
        /// Occurs, when the set of the available data sources changed.
        /// </summary>
        event EventHandler<IDataHandlingDataProvider, EventArgs> DataSourcesChanged;

        /// <summary>
        /// Gets the data sources which are provided by this instance.
        /// </summary>
        DataSourcesReadOnlyCollection DataSources { get; }

        /// <summary>
        /// Indicates, if historical data can be loaded via the <c>HistoricalDataProvider</c>.
        /// </summary>
        bool CanLoadHistoricalData { get; }

        /// <summary>
        /// Indicates, if live data can be loaded via the <c>LiveDataProvider</c>.
        /// </summary>
        bool CanLoadLiveData { get; }

        /// <summary>
        /// Indicates, if historical state data can be loaded via the <c>HistoricalStatesProvider</c>.
        /// </summary>
        bool CanLoadHistoricalStates { get; }

        /// <summary>
        /// Indicates, if live state data can be loaded via the <c>LiveStatesProvider</c>.
        /// </summary>
        bool CanLoadLiveStates { get; }

        /// <summary>
        /// Indicates, if historical events can be loaded via the <c>HistoricalEventsProvider</c>.
        /// </summary>
        bool CanLoadHistoricalEvents { get; }

        /// <summary>
        /// Indicates, if live events can be loaded via the <c>LiveEventsProvider</c>.
        /// </summary>
        bool CanLoadLiveEvents { get; }

        /// <summary>
        /// Gets the provider for the current configuration in use.
        /// </summary>
        IDataHandlingConfigurationProvider ConfigurationProvider { get; }

        /// <summary>
        /// Gets the provider for analysis parameters.
        /// </summary>
        IDataHandlingAnalysisParametersProvider AnalysisParametersProvider { get; }

        /// <summary>
        /// Gets the provider for historical data.
        /// </summary>
        IDataHandlingHistoricalDataProvider HistoricalDataProvider { get; }

        /// <summary>
        /// Gets the provider for live data.
        /// </summary>
        IDataHandlingLiveDataProvider LiveDataProvider { get; }

        /// <summary>
        /// Gets the provider for historical state data.
        /// </summary>
        IDataHandlingHistoricalStatesProvider HistoricalStatesProvider { get; }

        /// <summary>
        /// Gets the provider for live state data.
        /// </summary>
        IDataHandlingLiveStatesProvider LiveStatesProvider { get; }

        /// <summary>
        /// Gets the provider for historical events.
        /// </summary>
        IDataHandlingHistoricalEventsProvider HistoricalEventsProvider { get; }

        /// <summary>
        /// Gets the provider for live events.
        /// </summary>
        IDataHandlingLiveEventsProvider LiveEventsProvider { get; }
    }
}
