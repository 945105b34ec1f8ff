/*
 * Keeps at most one open project and a set of data interfaces behind one facade, and turns the
 * facade's changes into events for the rest of the client. CoreManagerBase builds the facade and a
 * wrapper per provider kind, then reacts to facade events: connection changes stop and may restart
 * the DataManager, interface changes are copied onto the project, and active-configuration changes
 * reload the configuration and let the project adapt. Subclasses supply the project type and the
 * Handle* hooks, called at fixed points when a project is added, removed, saved or closed.
 * CoreProjectBase writes and reads a project as XML and can write a versions file into a project
 * archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.TimeDisplay;
using ch.AlraBex.Lantaria.Threading;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Core;

/// <summary>
/// T is the concrete project type; the class constraint lets null stand for no open project, which
/// the setter, CloseProject and Dispose all test.
/// </summary>
public abstract class CoreManagerBase<T> : ICoreProjectManager
    where T : class, ICoreProject
{
    private static readonly Logger _logger =
        LoggerProvider.GetLogger(nameof(CoreManagerBase<T>));

    /// <summary>
    /// Backing field of Project; CloseProject and Dispose write it directly, bypassing the setter's
    /// hooks.
    /// </summary>
    private T _coreProject;
    /// <summary>
    /// Owns the data interfaces; every provider wrapper below is built around one of its
    /// sub-facades, so all providers see the same interface set.
    /// </summary>
    private readonly DataInterfaceFacade _dataInterfaceFacade;
    private readonly ConfigurationFacadeWrapper _configurationFacadeWrapper;
    private readonly AnalysisParametersFacadeWrapper _analysisParametersFacadeWrapper;
    private readonly HistoricalDataFacadeWrapper _historicalDataFacadeWrapper;
    private readonly LiveDataFacadeWrapper _liveDataFacadeWrapper;
    private readonly HistoricalStatesFacadeWrapper _historicalStatesFacadeWrapper;
    private readonly LiveStatesFacadeWrapper _liveStatesFacadeWrapper;
    private readonly HistoricalEventsFacadeWrapper _historicalEventsFacadeWrapper;
    private readonly LiveEventsFacadeWrapper _liveEventsFacadeWrapper;

    public event EventHandler<IDataHandlingDataProvider, EventArgs> ConnectionsChanged;
    public event EventHandler<IDataHandlingDataProvider, EventArgs> DataSourcesChanged;
    public event EventHandler<ICoreProjectManager, DataInterfacesUpdateEventArgs> DataInterfacesRequireUpdate;
    public event EventHandler<ICoreProjectManager, EventArgs> ProjectSaved;
    public event EventHandler<ICoreProjectManager, EventArgs> ProjectClosed;
    public event EventHandler<ICoreProjectManager, EventArgs> BeforeProjectClosed;
    public event EventHandler<ICoreProjectManager, ActiveConfigurationChangedEventArgs> ActiveConfigurationChanged;

    protected abstract DataManager DataManager { get; }

    /// <summary>
    /// Builds a new collection on every read from the facade's current interfaces, each wrapped in
    /// a DataInterfaceDataSource.
    /// </summary>
    public DataSourcesReadOnlyCollection DataSources =>
        new DataSourcesReadOnlyCollection(_dataInterfaceFacade.DataInterfaces.Select(i => new DataInterfaceDataSource(i)));

    public bool CanLoadHistoricalData => _dataInterfaceFacade.CanLoadHistoricalData;
    public bool CanLoadLiveData => _dataInterfaceFacade.CanLoadLiveData;
    public bool CanLoadHistoricalStates => _dataInterfaceFacade.CanLoadHistoricalStates;
    public bool CanLoadLiveStates => _dataInterfaceFacade.CanLoadLiveStates;
    public bool CanLoadHistoricalEvents => _dataInterfaceFacade.CanLoadHistoricalEvents;
    public bool CanLoadLiveEvents => _dataInterfaceFacade.CanLoadLiveEvents;
    public IDataHandlingConfigurationProvider ConfigurationProvider => _configurationFacadeWrapper;
    public IDataHandlingAnalysisParametersProvider AnalysisParametersProvider => _analysisParametersFacadeWrapper;
    public IDataHandlingHistoricalDataProvider HistoricalDataProvider => _historicalDataFacadeWrapper;
    public IDataHandlingLiveDataProvider LiveDataProvider => _liveDataFacadeWrapper;
    public IDataHandlingHistoricalStatesProvider HistoricalStatesProvider => _historicalStatesFacadeWrapper;
    public IDataHandlingLiveStatesProvider LiveStatesProvider => _liveStatesFacadeWrapper;
    public IDataHandlingHistoricalEventsProvider HistoricalEventsProvider => _historicalEventsFacadeWrapper;
    public IDataHandlingLiveEventsProvider LiveEventsProvider => _liveEventsFacadeWrapper;
    public DataInterfaceFacade DataInterfaceFacade => _dataInterfaceFacade;
    public IEnumerable<IDataInterface> DataInterfaces => _dataInterfaceFacade.DataInterfaces;
    /// <summary>
    /// All returns true for an empty sequence, so with no data interfaces the connections count as
    /// local.
    /// </summary>
    public bool AreConnectionsLocal => _dataInterfaceFacade.DataInterfaces.All(i => i.IsLocal);

    /// <summary>
    /// False when the wrapper is missing; otherwise the wrapper's own flag decides.
    /// </summary>
    public bool AnalysisParametersSupported => _analysisParametersFacadeWrapper != null &&
                                               _analysisParametersFacadeWrapper.AnalysisParametersSupported;

    public abstract IEnumerable<PackageInformation> PackageInformation { get; }

    public T Project
    {
        get => _coreProject;
        // Swapping projects runs HandleProjectRemoved while Project still returns the outgoing
        // one, and HandleProjectAdded once it returns the incoming one. Setting null only removes;
        // setting the same instance again runs both hooks.
        protected set
        {
            if (_coreProject != null)
            {
                HandleProjectRemoved();
            }

            _coreProject = value;

            if (_coreProject != null)
            {
                HandleProjectAdded();
            }
        }
    }

    protected abstract void HandleActiveConfigurationChanged();

    public bool IsProjectOpened => _coreProject != null;
    /// <summary>
    /// Set by ReloadActiveConfiguration and cleared by a successful CloseProject; it can also be
    /// assigned from outside without raising ActiveConfigurationChanged.
    /// </summary>
    public LantariaConfiguration ActiveConfiguration { get; set; }

    /// <summary>
    /// Explicit interface member: reads and writes go straight to the configuration facade's active
    /// configurations, with nothing stored here.
    /// </summary>
    ConfigurationCollection ICoreProjectManager.Configurations
    {
        get => _dataInterfaceFacade.ConfigurationFacade.ActiveConfigurations;
        set => _dataInterfaceFacade.ConfigurationFacade.ActiveConfigurations = value;
    }

    /// <summary>
    /// Invoked by ReloadActiveConfiguration to fetch the configuration now held by the data
    /// interfaces; it must be set before the configuration facade raises
    /// ActiveConfigurationChanged, and a null result leaves the active configuration as it was.
    /// </summary>
    public Func<LantariaConfiguration> DataInterfaceActiveConfigurationLoader { get; set; }

    /// <summary>
    /// Serializes ReloadActiveConfiguration, so two reloads cannot interleave reading the previous
    /// configuration and storing the new one.
    /// </summary>
    private readonly object _activeConfigurationChangeLock = new();

    protected abstract void HandleProjectAdded();

    protected abstract void HandleProjectRemoved();

    protected abstract void HandleProjectSaving();

    protected abstract void HandleProjectClosing();


    protected abstract void HandleConnectionsChanged();


    /// <summary>
    /// The facade is created first because each wrapper takes one of its sub-facades; the facade
    /// event subscriptions made last stay attached until Dispose.
    /// </summary>
    protected CoreManagerBase()
    {
        _dataInterfaceFacade = new DataInterfaceFacade();
        _configurationFacadeWrapper = new ConfigurationFacadeWrapper(_dataInterfaceFacade.ConfigurationFacade);
        _analysisParametersFacadeWrapper = new AnalysisParametersFacadeWrapper(_dataInterfaceFacade.AnalysisParametersFacade);
        _historicalDataFacadeWrapper = new HistoricalDataFacadeWrapper(_dataInterfaceFacade.HistoricalDataFacade);
        _liveDataFacadeWrapper = new LiveDataFacadeWrapper(_dataInterfaceFacade.LiveDataFacade);
        _historicalStatesFacadeWrapper = new HistoricalStatesFacadeWrapper(_dataInterfaceFacade.HistoricalStatesFacade);
        _liveStatesFacadeWrapper = new LiveStatesFacadeWrapper(_dataInterfaceFacade.LiveStatesFacade);
        _historicalEventsFacadeWrapper = new HistoricalEventsFacadeWrapper(_dataInterfaceFacade.HistoricalEventsFacade);
        _liveEventsFacadeWrapper = new LiveEventsFacadeWrapper(_dataInterfaceFacade.LiveEventsFacade);

        RegisterDataInterfaceFacadeEvents();
    }

    /// <summary>
    /// Both sequences are required but may be empty. An ApplicationException from the facade
    /// reaches the caller; any other exception is logged and swallowed, and the project's interface
    /// list is still refreshed from whatever the facade holds afterwards.
    /// </summary>
    public void AddRemoveDataInterfaces(IEnumerable<IDataInterface> dataInterfacesToAdd, IEnumerable<IDataInterface> dataInterfacesToRemove)
    {
        if (dataInterfacesToAdd == null)
        {
            throw new ArgumentNullException(nameof(dataInterfacesToAdd));
        }

        if (dataInterfacesToRemove == null)
        {
            throw new ArgumentNullException(nameof(dataInterfacesToRemove));
        }

        try
        {
            _dataInterfaceFacade.AddRemoveDataInterfaces(dataInterfacesToAdd, dataInterfacesToRemove);
            // Runs only if the facade change did not throw, so the published time zones are
            // refreshed only after a completed change.
            UpdateSiteTimeZoneInfos();
        }
        catch (ApplicationException)
        {
            throw;
        }
        catch (Exception e)
        {
            _logger.Error(e, "Exception occurred while creating data interfaces");
        }

        if (Project != null)
        {
            // Hands the facade's interface sequence to the project, so its next Serialize writes
            // the current interfaces.
            Project.DataInterfaces = _dataInterfaceFacade.DataInterfaces;
        }
    }

    public void ClearDataInterfaces()
    {
        // Unlike AddRemoveDataInterfaces, every exception here is logged and swallowed, including
        // ApplicationException.
        try
        {
            _dataInterfaceFacade.Clear();
            UpdateSiteTimeZoneInfos();
        }
        catch (Exception e)
        {
            _logger.Error(e, "Exception occurred while clearing data interfaces");
        }

        if (Project != null)
        {
            Project.DataInterfaces = _dataInterfaceFacade.DataInterfaces;
        }
    }

    /// <summary>
    /// The base overloads only subscribe to active-configuration changes; none of them creates or
    /// sets a project. CloseProject removes this subscription again.
    /// </summary>
    public virtual void CreateNewProject()
    {
        RegisterDataInterfaceConfigurationChangedFacadeEvents();
    }

    public virtual void CreateNewProject(string projectName)
    {
        RegisterDataInterfaceConfigurationChangedFacadeEvents();
    }

    public virtual void OpenProject(Stream stream, string projectFileName)
    {
        RegisterDataInterfaceConfigurationChangedFacadeEvents();
    }

    /// <summary>
    /// Order matters: unsubscribe so no configuration reload reaches a project being torn down,
    /// raise BeforeProjectClosed while the project is still there, run the closing and removal
    /// hooks, dispose, clear the facade, then raise ProjectClosed. Any failure clears the field,
    /// logs at debug level and throws a plain Exception carrying only a message.
    /// </summary>
    public void CloseProject()
    {
        try
        {
            // With no project open the call returns at once, so a second CloseProject does
            // nothing.
            if (_coreProject == null)
            {
                return;
            }

            UnregisterDataInterfaceConfigurationChangedFacadeEvents();

            NotifyBeforeProjectClosed();

            HandleProjectClosing();

            // Called directly rather than through the Project setter; the field is cleared by hand
            // after disposal.
            HandleProjectRemoved();

            _coreProject.Dispose();
            _coreProject = null;
            // Runs after the field is null, so handlers that test Project skip the disposed
            // project if clearing raises facade events.
            _dataInterfaceFacade.Clear();
            _coreProject = null;

            NotifyProjectClosed();

            _coreProject = null;
            // Dropped only on a clean close; the catch path leaves the active configuration set.
            ActiveConfiguration = null;
        }
        catch (Exception e)
        {
            _coreProject = null;
            _logger.Debug(e, "Exception occurred while closing configuration");
            throw new Exception("Exception occurred while closing configuration");
        }
    }

    /// <summary>
    /// Requires an open project. The saving hook runs first so anything it changes on the project
    /// is written; Serialize clears IsModified, and ProjectSaved is raised only after it returns.
    /// </summary>
    public void SaveProject(Stream stream)
    {
        HandleProjectSaving();

        _coreProject.Serialize(stream);

        NotifyProjectSaved();
    }

    /// <summary>
    /// Requires an open project; the project's Name setter raises NameChanged only when the value
    /// differs.
    /// </summary>
    public void SetProjectName(string name)
    {
        _coreProject.Name = name;
    }

    public void SetProjectFileName(string filename)
    {
        _coreProject.FileName = filename;
    }

    public IBackgroundWorker GetDataInterfacesUpdater(IEnumerable<IDataInterface> dataInterfacesToUpdate)
    {
        return _dataInterfaceFacade.GetDataInterfacesUpdater(dataInterfacesToUpdate);
    }

    /// <summary>
    /// Disposes the project (a failure there is logged and disposal continues), then the wrappers
    /// in reverse order of construction and the facade last, and only then unhooks the facade
    /// events. An exception in any later step is logged and skips the steps after it.
    /// </summary>
    public virtual void Dispose()
    {
        try
        {
            if (_coreProject != null)
            {
                try
                {
                    _coreProject.Dispose();
                    _coreProject = null;
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Exception occurred while closing configuration");
                }
            }

            _liveEventsFacadeWrapper.Dispose();
            _historicalEventsFacadeWrapper.Dispose();
            _liveStatesFacadeWrapper.Dispose();
            _historicalStatesFacadeWrapper.Dispose();
            _liveDataFacadeWrapper.Dispose();
            _historicalDataFacadeWrapper.Dispose();
            _analysisParametersFacadeWrapper.Dispose();
            _configurationFacadeWrapper.Dispose();
            _dataInterfaceFacade.Dispose();

            UnregisterDataInterfaceFacadeEvents();
        }
        catch (Exception e)
        {
            _logger.Error(e, "Exception occurred while disposing Core");
        }
    }

    /// <summary>
    /// Called once from the constructor; these four subscriptions last for the manager's lifetime
    /// and are removed in Dispose.
    /// </summary>
    private void RegisterDataInterfaceFacadeEvents()
    {
        _dataInterfaceFacade.ConnectionsChanged += OnDataInterfaceFacadeConnectionsChanged;
        _dataInterfaceFacade.DataInterfacesChanged += OnDataInterfaceFacadeDataInterfacesChanged;
        _dataInterfaceFacade.TimeZoneInfoChanged += OnDataInterfaceFacadeTimeZoneChanged;
        _dataInterfaceFacade.DataInterfacesRequireUpdate += OnDataInterfaceFacadeDataInterfacesRequireUpdate;
    }

    private void UnregisterDataInterfaceFacadeEvents()
    {
        _dataInterfaceFacade.ConnectionsChanged -= OnDataInterfaceFacadeConnectionsChanged;
        _dataInterfaceFacade.DataInterfacesChanged -= OnDataInterfaceFacadeDataInterfacesChanged;
        _dataInterfaceFacade.TimeZoneInfoChanged -= OnDataInterfaceFacadeTimeZoneChanged;
        _dataInterfaceFacade.DataInterfacesRequireUpdate -= OnDataInterfaceFacadeDataInterfacesRequireUpdate;
    }

    /// <summary>
    /// Protected, so subclasses can raise DataInterfacesRequireUpdate themselves; the facade
    /// handler forwards through it too.
    /// </summary>
    protected void NotifyDataInterfacesRequireUpdate(DataInterfacesUpdateEventArgs eventArgs)
    {
        DataInterfacesRequireUpdate?.Invoke(this, eventArgs);
    }

    private void UnregisterDataInterfaceConfigurationChangedFacadeEvents()
    {
        if (_dataInterfaceFacade.ConfigurationFacade != null)
        {
            _dataInterfaceFacade.ConfigurationFacade.ActiveConfigurationChanged -=
                OnConfigurationFacadeActiveConfigurationChanged;
        }
    }

    /// <summary>
    /// Tied to the project lifetime: subscribed by CreateNewProject and OpenProject, unsubscribed
    /// by CloseProject; nothing happens when the configuration facade is null.
    /// </summary>
    private void RegisterDataInterfaceConfigurationChangedFacadeEvents()
    {
        if (_dataInterfaceFacade.ConfigurationFacade != null)
        {
            _dataInterfaceFacade.ConfigurationFacade.ActiveConfigurationChanged +=
                OnConfigurationFacadeActiveConfigurationChanged;
        }
    }

    private void NotifyConnectionsChanged()
    {
        ConnectionsChanged?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyDataSourcesChanged()
    {
        DataSourcesChanged?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyProjectSaved()
    {
        ProjectSaved?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyProjectClosed()
    {
        ProjectClosed?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyBeforeProjectClosed()
    {
        BeforeProjectClosed?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyActiveConfigurationChanged(LantariaConfiguration previousConfiguration,
        LantariaConfiguration newConfiguration, IEnumerable<ConfigurationNodeMatchingInfo> matchingInfos)
    {
        ActiveConfigurationChanged?.Invoke(this, new ActiveConfigurationChangedEventArgs(previousConfiguration, newConfiguration, matchingInfos));
    }

    /// <summary>
    /// Publishes the distinct time zones of connected interfaces to the shared timestamp manager;
    /// for example, three connected interfaces in two time zones plus one disconnected interface
    /// give two entries.
    /// </summary>
    private void UpdateSiteTimeZoneInfos()
    {
        TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos = _dataInterfaceFacade.DataInterfaces
            .Where(i => i.IsConnected)
            .Select(i => i.TimeZoneInfo)
            .Distinct();
    }

    /// <summary>
    /// Stores the loader's configuration, lets the project adapt when both a project and a previous
    /// configuration exist, then runs the subclass hook and raises ActiveConfigurationChanged with
    /// the collected matching infos. The first load has no predecessor, so the event carries a null
    /// previous configuration and an empty list; a null result from the loader changes and raises
    /// nothing.
    /// </summary>
    private void ReloadActiveConfiguration()
    {
        lock (_activeConfigurationChangeLock)
        {
            var previousConfiguration = ActiveConfiguration;
            var newConfiguration = DataInterfaceActiveConfigurationLoader();

            var matchingInfos = new List<ConfigurationNodeMatchingInfo>();

            if (newConfiguration != null)
            {
                ActiveConfiguration = newConfiguration;

                if ((Project is not null) && (previousConfiguration is not null))
                {
                    matchingInfos.AddRange(Project.AdaptProjectToNewConfiguration(previousConfiguration, ActiveConfiguration));
                }

                // The hook and the event run inside the lock; a handler that triggers another
                // reload on the same thread re-enters it, because C# lock is reentrant, while
                // other threads wait.
                HandleActiveConfigurationChanged();

                NotifyActiveConfigurationChanged(previousConfiguration, newConfiguration, matchingInfos);
            }
        }
    }

    /// <summary>
    /// The manager is stopped around the change and Stop's result records whether it was running.
    /// Afterwards a running manager restarts only if at least one interface is connected; if none
    /// is, its data is cleared and it stays stopped. A manager that was stopped stays stopped
    /// either way.
    /// </summary>
    private void OnDataInterfaceFacadeConnectionsChanged(DataInterfaceFacade sender, EventArgs args)
    {
        var dataManagerStarted = DataManager.Stop(true);

        if (Project != null)
        {
            // The subclass hook needs an open project, but listeners and time zones are updated
            // even without one.
            HandleConnectionsChanged();
        }

        NotifyConnectionsChanged();
        UpdateSiteTimeZoneInfos();

        if (dataManagerStarted)
        {
            if (_dataInterfaceFacade.DataInterfaces.Any(i => i.IsConnected))
            {
                DataManager.Start();
            }
            else
            {
                DataManager.ClearData(false);
            }
        }
    }

    /// <summary>
    /// Copies the interfaces onto the project before notifying, so a listener reading DataSources
    /// or the project sees the same set.
    /// </summary>
    private void OnDataInterfaceFacadeDataInterfacesChanged(DataInterfaceFacade sender, EventArgs args)
    {
        if (Project != null)
        {
            Project.DataInterfaces = DataInterfaces;
        }

        NotifyDataSourcesChanged();
    }

    private void OnConfigurationFacadeActiveConfigurationChanged(ConfigurationFacade sender, EventArgs args)
    {
        ReloadActiveConfiguration();
    }

    private void OnDataInterfaceFacadeTimeZoneChanged(DataInterfaceFacade sender, EventArgs eventArgs)
    {
        UpdateSiteTimeZoneInfos();
    }

    private void OnDataInterfaceFacadeDataInterfacesRequireUpdate(DataInterfaceFacade sender, DataInterfacesUpdateEventArgs args)
    {
        NotifyDataInterfacesRequireUpdate(args);
    }
}

/// <summary>
/// Platform project base class declaring abstract method for the project serialization.
/// </summary>
public abstract class CoreProjectBase : ICoreProject
{
    #region Fields

    /// <summary>
    /// Deserialize matches the project, data interfaces and item names literally, so renaming any
    /// of them stops existing files from loading.
    /// </summary>
    private const string XMLELEMENT_PROJECT = "CoreProject";

    private const string XMLELEMENT_DATAINTERFACES = "DataInterfaces";

    private const string XMLELEMENT_DATAINTERFACE_ITEM = "Item";

    private const string XMLELEMENT_VERSIONS = "Versions";

    private const string XMLATTRIBUTE_VERSION = "Version";

    private const string XMLATTRIBUTE_XML_SCHEMA_VERSION = "XmlSchemaVersion";

    private string _name;

    /// <summary>
    /// Set to true by the constructor, so a new project counts as modified until it is first saved
    /// or loaded.
    /// </summary>
    private bool _isModified;

    #endregion Fields

    #region Events

    /// <summary>
    /// Occurs when the name of the current platform project changes.
    /// </summary>
    public event EventHandler<ICoreProject, EventArgs> NameChanged;

    /// <summary>
    /// Occurs when the modified status of the current platform project changes.
    /// </summary>
    public event EventHandler<ICoreProject, EventArgs> ModifiedStatusChanged;

    #endregion Events

    #region Properties

    /// <summary>
    /// Name of the platform project.
    /// </summary>
    public string Name
    {
        get => _name;
        set
        {
            // Equal values return early so NameChanged fires only on a real change; string ==
            // compares by value.
            if (value == _name)
            {
                return;
            }

            _name = value;
            NotifyNameChanged();
        }
    }

    /// <summary>
    /// Flags indicating if the Platform project has been modified.
    /// </summary>
    public bool IsModified
    {
        get => _isModified;
        set
        {
            if (value.Equals(_isModified))
            {
                return;
            }

            _isModified = value;
            NotifyModifiedStatusChanged();
        }
    }

    /// <summary>
    /// File name of this project.
    /// </summary>
    public string FileName { get; set; }

    /// <summary>
    /// The data interfaces used by this project.
    /// </summary>
    public IEnumerable<IDataInterface> DataInterfaces { get; set; }

    /// <summary>
    /// Determines what configuration nodes types are shown by default in configuration views.
    /// </summary>
    protected Dictionary<ConfigurationView, ConfigurationNodeType[]> DefaultNodeTypesForView { get; } = new()
    {
        {
            ConfigurationView.Hardware, new[]
            {
                ConfigurationNodeTypeProvider.HardwareGroup,
                ConfigurationNodeTypeProvider.HardwareDevice,
                ConfigurationNodeTypeProvider.Server,
                ConfigurationNodeTypeProvider.GatewayGroup,
                ConfigurationNodeTypeProvider.ProcessingBlock,
                ConfigurationNodeTypeProvider.StatesGroup,
                ConfigurationNodeTypeProvider.Extraction,
                ConfigurationNodeTypeProvider.Slot,
                ConfigurationNodeTypeProvider.Channel,
                ConfigurationNodeTypeProvider.Processing,
                ConfigurationNodeTypeProvider.Gateway
            }
        },
        {
            ConfigurationView.Machinery, new[]
            {
                ConfigurationNodeTypeProvider.Facility,
                ConfigurationNodeTypeProvider.MachineTrain,
                ConfigurationNodeTypeProvider.Machine,
                ConfigurationNodeTypeProvider.Point,
                ConfigurationNodeTypeProvider.MachineComponent,
                ConfigurationNodeTypeProvider.MachineryGroup,
                ConfigurationNodeTypeProvider.MachineComponentPointLocation,
                ConfigurationNodeTypeProvider.Slot
            }
        }
    };

    /// <summary>
    /// Hidden configuration node types.
    /// </summary>
    protected IEnumerable<ConfigurationNodeType> HiddenConfigurationNodeTypes { get; } = new List<ConfigurationNodeType>
    {
        ConfigurationNodeTypeProvider.DataEntity,
        ConfigurationNodeTypeProvider.Extraction,
        ConfigurationNodeTypeProvider.Section,
        ConfigurationNodeTypeProvider.Slot,
        ConfigurationNodeTypeProvider.Channel,
        ConfigurationNodeTypeProvider.AcquisitionMode,
        ConfigurationNodeTypeProvider.HdaGateway,
        ConfigurationNodeTypeProvider.MachineComponentPointLocation
    };

    #endregion Properties

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="projectName">Name of the Project.</param>
    protected CoreProjectBase()
        : this(string.Empty)
    {
    }

    /// <summary>
    /// Every constructor ends here; the fields are set directly, so no NameChanged or
    /// ModifiedStatusChanged is raised while constructing.
    /// </summary>
    protected CoreProjectBase(string projectName)
    {
        _name = projectName;
        _isModified = true;
    }

    /// <summary>
    /// Saves the project to the provided stream.
    /// </summary>
    /// <param name="stream">Stream to which the project must be saved.</param>
    public virtual void Serialize(Stream stream)
    {
        // The writer is flushed but not disposed, so the caller's stream is left open for the
        // caller to close.
        var writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8)
        {
            Formatting = Formatting.Indented
        };
        writer.WriteStartDocument();
        writer.WriteStartElement(XMLELEMENT_PROJECT);
        // Calls the writer overload, which subclasses can override to write more content inside
        // the root element.
        Serialize(writer);
        writer.WriteEndElement();
        writer.WriteEndDocument();
        writer.Flush();

        // Cleared only after everything was written and flushed; an exception leaves the project
        // marked modified.
        IsModified = false;
    }

    /// <summary>
    /// Writes the project's content inside its root element: the data interfaces, each in an Item element.
    /// </summary>
    public virtual void Serialize(XmlTextWriter writer)
    {
        writer.WriteStartElement(XMLELEMENT_DATAINTERFACES);
        // A null DataInterfaces writes an empty DataInterfaces element. Each interface writes
        // itself inside its own Item and receives FileName.
        foreach (var dataInterface in DataInterfaces ?? Enumerable.Empty<IDataInterface>())
        {
            writer.WriteStartElement(XMLELEMENT_DATAINTERFACE_ITEM);
            dataInterface.WriteXml(writer, FileName);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Restores an existing project from the provided stream, path is used to restore relative path information.
    /// </summary>
    /// <param name="stream">Stream from which project must be restored.</param>
    /// <param name="projectPath">Directory in which project file is located.</param>
    public virtual void Deserialize(Stream stream, string projectPath)
    {
        var settings = new XmlReaderSettings
        {
            IgnoreComments = true,
            IgnoreWhitespace = true,
            IgnoreProcessingInstructions = true
        };

        // projectPath is passed as the reader's base URI; the reader is disposed, the stream is
        // not closed here.
        using (var xmlReader = XmlReader.Create(stream, settings, projectPath))
        {
            // MoveToContent skips the declaration so LocalName is the root element's name; any
            // other root throws ArgumentException.
            xmlReader.MoveToContent();

            if (xmlReader.LocalName != XMLELEMENT_PROJECT)
            {
                throw new ArgumentException(string.Format("Xml root element is expected to be {0}", XMLELEMENT_PROJECT));
            }

            while (xmlReader.Read())
            {
                // Every DataInterfaces element found replaces DataInterfaces with its own items,
                // so when several appear the last one wins.
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == XMLELEMENT_DATAINTERFACES)
                {
                    var dataInterfaces = new List<IDataInterface>();
                    using (var subReader = xmlReader.ReadSubtree())
                    {
                        while (subReader.Read())
                        {
                            if (subReader.NodeType == XmlNodeType.Element && subReader.LocalName == XMLELEMENT_DATAINTERFACE_ITEM)
                            {
                                using (var dataInterfaceReader = subReader.ReadSubtree())
                                {
                                    // The first Read lands on the Item element itself, the second
                                    // on its first child node, which is handed to
                                    // DataInterfaceProvider.Create; an empty Item adds nothing.
                                    dataInterfaceReader.Read();

                                    if (dataInterfaceReader.Read())
                                    {
                                        dataInterfaces.Add(DataInterfaceProvider.Create(dataInterfaceReader));
                                    }
                                }
                            }
                        }
                    }

                    // Assigned even when no Item was found, giving an empty array rather than
                    // null.
                    DataInterfaces = dataInterfaces.ToArray();
                }
            }
        }

        // A loaded project starts unmodified; since the constructor set the flag to true, this
        // change raises ModifiedStatusChanged.
        IsModified = false;
    }

    /// <summary>
    /// Gets the file versions of the packages this project writes.
    /// </summary>
    public virtual IEnumerable<Version> GetAllVersions()
    {
        // The base project reports no versions.
        return Enumerable.Empty<Version>();
    }

    /// <summary>
    /// Writes the version information of the project's packages beside its root file in a project archive.
    /// </summary>
    public virtual void WritePackageAndXmlSchemaVersion(ZipArchive zipArchive, string rootProjectFileName)
    {
    }

    /// <summary>
    /// Gets the name of the default root node of the configuration a project archive holds.
    /// </summary>
    protected virtual string GetDefaultRootNodeName(ZipArchive zipArchive)
    {
        // The base has no archive layout to read, so calling this without an override throws.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Writes the core project's file and XML schema versions in a versions file beside the root file.
    /// </summary>
    protected static void WriteCoreVersionFile(ZipArchive zipArchive, string rootProjectFileName, Version fileVersion, Version xmlSchemaVersion)
    {
        // Builds the versions XML in memory and adds it beside the root file: a root file
        // project.xml gets project.versions.xml. Versions keep two components, so 3.4.1 is written
        // as 3.4.
        using (var memoryStream = new MemoryStream())
        {
            // Disposing the writer before AddFile flushes its buffered output into the memory
            // stream.
            using (var writer = XmlWriter.Create(memoryStream, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement(XMLELEMENT_VERSIONS);
                writer.WriteStartElement(XMLELEMENT_PROJECT);
                writer.WriteAttributeString(XMLATTRIBUTE_VERSION, fileVersion.ToString(2));
                writer.WriteAttributeString(XMLATTRIBUTE_XML_SCHEMA_VERSION, xmlSchemaVersion.ToString(2));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            ArchiveHelper.AddFile(zipArchive, memoryStream, Path.ChangeExtension(rootProjectFileName, ".versions.xml"));
        }
    }

    /// <summary>
    /// Disposes the resources used by the Platform project.
    /// </summary>
    public virtual void Dispose()
    {
    }

    /// <summary>
    /// Protected, so subclasses can raise ModifiedStatusChanged directly; the IsModified setter
    /// calls it on every real change.
    /// </summary>
    protected void NotifyModifiedStatusChanged()
    {
        ModifiedStatusChanged?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyNameChanged()
    {
        NameChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The base changes nothing and returns no matching infos; the manager's
    /// ReloadActiveConfiguration passes whatever an override returns on in its
    /// ActiveConfigurationChanged event.
    /// </summary>
    public virtual IEnumerable<ConfigurationNodeMatchingInfo>
        AdaptProjectToNewConfiguration(IConfigurationRootNode previousConfiguration,
            IConfigurationRootNode activeConfiguration)
    {
        return Enumerable.Empty<ConfigurationNodeMatchingInfo>();
    }
}
