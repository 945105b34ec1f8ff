/*
 * Central contract for a connection to a data source. It names and locates the source, reports its
 * connection state and time zone, and exposes a provider for each area: configuration, analysis
 * parameters, live and historical data, events, commands, states, status and access rights, each
 * paired with a support flag or a DataSupport value. It can hold sub data interfaces, can be
 * written to and read from XML, and can report whether an update is needed and supply a background
 * worker for it.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public interface IDataInterface : IMultiConnectedObject<IDataInterface, ISubDataInterface>, IConnectableObject<IDataInterface>, IConnectedObject<IDataInterface>, IDisposable
    {
        event System.EventHandler TimeZoneInfoChanged;

        event System.EventHandler<DataInterfaceIdentifierChangedEventArgs> DataInterfaceIdentifierChanged;

        DataInterfaceType Type { get; }

        string Name { get; }

        string Location { get; }

        string DisplayName { get; }

        ConnectionState ConnectionState { get; }

        IDataInterfaceIdentifier Identifier { get; }

        /// <summary>
        /// Settable, unlike the other identity properties.
        /// </summary>
        LantariaConfigurationIdentifier ConfigurationIdentifier { get; set; }

        Configuration.IConfigurationProvider ConfigurationProvider { get; }

        AnalysisParameters.IAnalysisParametersProvider AnalysisParametersProvider { get; }

        LiveData.ILiveDataProvider LiveDataProvider { get; }

        DataSupport LiveDataSupport { get; }

        HistoricalData.IHistoricalDataProvider HistoricalDataProvider { get; }

        DataSupport HistoricalDataSupport { get; }

        Events.IEventsProvider EventsProvider { get; }

        bool IsEventsSupported { get; }

        Commands.ICommandsProvider CommandProvider { get; }

        bool IsCommandSupported { get; }

        States.IStatesProvider StatesProvider { get; }

        bool IsStatesSupported { get; }

        Status.IStatusProvider StatusProvider { get; }

        bool IsStatusSupported { get; }

        string ConnectionName { get; }

        bool IsLocal { get; }

        DataSupport StaticDataSupport { get; }

        DataSupport DynamicDataSupport { get; }

        System.TimeZoneInfo TimeZoneInfo { get; }

        AccessRights.IAccessRightsProvider AccessRightsProvider { get; }

        bool IsAccessRightsSupported { get; }

        /// <summary>
        /// Besides the result, the out flag tells whether the data repository is too recent.
        /// </summary>
        bool IsUpdateRequired(out bool isDataRepositoryTooRecent);

        IBackgroundWorker GetUpdater();

        void WriteXml(XmlWriter writer, string projectPath);

        void ReadXml(XmlReader reader);
    }
}
