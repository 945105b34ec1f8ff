/*
 * Keeps a CoreProject and the managers that feed its plots in step, from project creation or
 * opening through closing and disposal. The constructor builds the data, analysis-parameter,
 * plot-data and series-split managers in dependency order. Creating or opening a project loads the
 * active configuration, registers the series document models of the active layout with
 * PlotDataManager, and starts data acquisition. Event handlers then move that registration as
 * layouts and documents come and go, and re-filter data when the time range changes. The explicit
 * IVisionCoreApi members give outside callers control over documents, series, data sources and
 * time ranges; each time-range change pauses acquisition under a shared lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Utils;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.Plots;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Localization.Clients.Vision;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    /// <summary>
    /// Implements IVisionCoreApi explicitly, so those members are reachable only through an
    /// IVisionCoreApi reference, not through a VisionCoreManager variable.
    /// </summary>
    public class VisionCoreManager : CoreManagerBase<CoreProject>, IPlotApplication, IVisionCoreApi
    {
        #region Fields

        /// <summary>
        /// Name of the project's own entry in the package information list; the plot-type entries
        /// use each type's SystemName instead.
        /// </summary>
        private const string CORE_PROJECT_PACKAGE_NAME = "CoreProject";
        private string _displayedServerName;
        /// <summary>
        /// Assigned once by the static constructor and shared by all instances.
        /// </summary>
        private static readonly Logger _logger;
        /// <summary>
        /// Set by MakeInitialRegister and cleared by MakeFinalUnregister. It pairs each final
        /// unregister with an earlier register.
        /// </summary>
        private bool _initialRegisterDone;
        /// <summary>
        /// Layout whose series document models are registered right now. It is unregistered when
        /// another layout becomes active, and cleared when it is removed or the project closes.
        /// </summary>
        private DocumentsLayoutModel _currentDocumentLayoutModel;
        /// <summary>
        /// Serializes the stop, modify and restart sequence of the time-range setters. Without it,
        /// two concurrent callers could interleave their Stop and Start calls on VisionDataManager.
        /// </summary>
        private readonly object _timeRangeLock = new();
        /// <summary>
        /// Refilled by InitializePackageInformation and exposed read-only through
        /// PackageInformation.
        /// </summary>
        private readonly List<PackageInformation> _packageInformation = [];

        #endregion

        /// <summary>
        /// Registers every standard document type once per process, before any instance exists. The
        /// instance constructor's InitializePackageInformation reads
        /// DocumentTypeManager.DocumentTypes, so it depends on this registration having run first.
        /// </summary>
        static VisionCoreManager()
        {
            _logger = LoggerProvider.GetLogger(nameof(VisionCoreManager));

            foreach (IDocumentType documentType in StandardDocumentTypeProvider.AllDocumentTypes)
            {
                DocumentTypeManager.RegisterDocumentType(documentType);
            }
        }

        public VisionCoreManager()
        {
            VisionDataManager = new VisionDataManager(this);
            // AnalysisParametersProvider comes from the base class; this manager must exist before
            // PlotDataManager, which takes it as an argument.
            AnalysisParameterManager = new AnalysisParameterManager(AnalysisParametersProvider);
            // PlotDataManager needs both VisionDataManager and AnalysisParameterManager, so it is
            // built after them. SeriesSplitModeManager in turn needs PlotDataManager.
            PlotDataManager = new PlotDataManager(this, VisionDataManager, AnalysisParameterManager);
            SeriesSplitModeManager = new SeriesSplitModeManager(PlotDataManager, null);
            InitializePackageInformation();
            // The matching unsubscribe is in Dispose. Performance setting changes recompute the
            // decimation item counts of the open project.
            LantariaSingletonSettingsBase<PerformanceSettings>.Instance.SettingsChanged += OnPerformanceSettingsChange;
        }

        #region ICoreManager Members

        public PlotDataManager PlotDataManager { get; }
        public VisionDataManager VisionDataManager { get; }
        public SeriesSplitModeManager SeriesSplitModeManager { get; }
        public AnalysisParameterManager AnalysisParameterManager { get; }

        public event EventHandler<VisionCoreManager, EventArgs> ConfigurationOpened;
        public event EventHandler<VisionCoreManager, EventArgs> ProjectCreated;
        public event EventHandler<VisionCoreManager, EventArgs> ProjectOpened;
        public event EventHandler<VisionCoreManager, EventArgs> DisplayedServerNameChanged;

        /// <summary>
        /// The getter needs an open project. The setter stops acquisition only if it was running,
        /// changes the mode, and restarts acquisition in finally even if the assignment throws.
        /// With no project or time-range model it changes nothing, but it still stops and restarts
        /// a running acquisition.
        /// </summary>
        TimeRangeMode IVisionCoreApi.TimeRangeMode
        {
            get => Project.TimeRangeModel.TimeRangeMode;
            set
            {
                lock (_timeRangeLock)
                {
                    var wasDataAcquisitonStarted = VisionDataManager.Started;
                    if (wasDataAcquisitonStarted)
                    {
                        VisionDataManager.Stop();
                    }
                    try
                    {
                        if (Project?.TimeRangeModel != null)
                        {
                            Project.TimeRangeModel.TimeRangeMode = value;
                        }
                    }
                    finally
                    {
                        if (wasDataAcquisitonStarted)
                        {
                            VisionDataManager.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only among Project.DataInterfaces. The property pattern fails on null, so the
        /// result is false both when no interface matches and when the matching one is not
        /// connected.
        /// </summary>
        bool IVisionCoreApi.IsDataSourceConnected(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            IDataInterface di =
                Project.DataInterfaces.FirstOrDefault(
                    _ => _.Identifier.Equals(dataInterfaceIdentifier));
            return di is
            {
                IsConnected: true
            };
        }

        /// <summary>
        /// Searches the manager's DataInterfaces, not the project's. If there is no match, it
        /// creates the interface through the provider and adds it. If a match exists but is
        /// disconnected, it connects it; a connected match is left alone. Any failure is replaced
        /// by an Exception with a fixed message, without the original as inner exception.
        /// </summary>
        void IVisionCoreApi.AddAndConnectDataSource(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            IDataInterface di =
                DataInterfaces.FirstOrDefault(
                    _ => _.Identifier.Equals(dataInterfaceIdentifier));
            if (di == null)
            {
                try
                {
                    di = DataInterfaceProvider.Create(dataInterfaceIdentifier);
                    // Passes one interface to add and none to remove.
                    AddRemoveDataInterfaces([di], Enumerable.Empty<IDataInterface>());
                }
                catch
                {
                    throw new Exception("Error creating data interface");
                }
            }
            else
            {
                if (!di.IsConnected)
                {
                    try
                    {
                        di.Connect();
                    }
                    catch
                    {
                        throw new Exception("Error connecting data interface");
                    }
                }
            }

        }

        /// <summary>
        /// Throws when the system name is unknown. A null or empty name gets a generated one, built
        /// by NamingHelper from the type name and the names already in the active layout. Series
        /// documents get their analysis-parameter support flag before they are added to the layout.
        /// The returned Id is the key the other document members of this API take.
        /// </summary>
        Guid IVisionCoreApi.AddDocumentToActiveView(string documentTypeSystemName, string documentName)
        {
            IDocumentType documentType = DocumentTypeManager.GetDocumentType(documentTypeSystemName);
            if (documentType == null)
            {
                throw new InvalidOperationException("Can not AddDocument with DocumentTypeSystemName: " +
                                                    documentTypeSystemName);
            }
            DocumentsLayoutModel dvm = Project.ActiveDocumentsLayoutModel;
            if (string.IsNullOrEmpty(documentName))
            {
                documentName = NamingHelper.GetNewName(documentType.Name, dvm.DocumentModels.Select(d => d.Name));
            }
            DocumentModel documentModel = documentType.CreateInstance(documentName);
            if (documentModel is SeriesDocumentModel sdm)
            {
                sdm.SupportsAnalysisParameters = AnalysisParametersSupported;
            }
            dvm.AddDocumentModel(documentModel);
            return documentModel.Id;
        }

        void IVisionCoreApi.RemoveDocumentFromActiveView(Guid documentId)
        {
            DocumentsLayoutModel dvm = Project.ActiveDocumentsLayoutModel;
            // SingleOrDefault throws if two documents in the active layout share the Id, and
            // returns null only when none has it.
            DocumentModel documentModel = dvm.DocumentModels.SingleOrDefault(d => d.Id == documentId);
            if (documentModel == null)
            {
                throw new InvalidOperationException("Document does not exist.");
            }
            dvm.RemoveDocumentModel(documentModel);
        }

        void IVisionCoreApi.RemoveAllDocumentsFromActiveView()
        {
            DocumentsLayoutModel dvm = Project.ActiveDocumentsLayoutModel;
            // Clears only the active layout. Its AllDocumentModelsRemoved handler, subscribed in
            // RegisterDocumentLayoutModel, unregisters series document models from
            // PlotDataManager.
            dvm.RemoveAllDocumentModels();
        }

        /// <summary>
        /// Finds the document in any layout, not only the active one. After the entity is added
        /// through PlotDataManager, the document becomes the active document of the layout that
        /// contains it.
        /// </summary>
        void IVisionCoreApi.AddSeriesToDocument(Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier)
        {
            DocumentModel documentModel = Project.DocumentsLayoutModels.SelectMany(dvm => dvm.DocumentModels)
                .FirstOrDefault(dm => dm.Id == documentId);
            if (documentModel == null)
            {
                throw new InvalidOperationException("Document does not exist.");
            }
            var seriesDocumentModel = documentModel as SeriesDocumentModel;
            if (seriesDocumentModel == null)
            {
                throw new InvalidOperationException("Unable to retrieve SeriesDocumentModel.");
            }

            PlotDataManager.AddEntities([dataEntityIdentifier], seriesDocumentModel);

            DocumentsLayoutModel dvm =
                Project.DocumentsLayoutModels.SingleOrDefault(v => v.DocumentModels.Contains(seriesDocumentModel));
            if (dvm != null)
            {
                dvm.ActiveDocumentModel = seriesDocumentModel;
            }
        }

        void IVisionCoreApi.RemoveSeriesFromDocument(Guid documentId,
            ILantariaDataEntityIdentifier seriesDataIdentifier)
        {
            DocumentModel documentModel =
                Project.DocumentsLayoutModels.SelectMany(dvm => dvm.DocumentModels)
                    .FirstOrDefault(dm => dm.Id == documentId);
            if (documentModel == null)
            {
                throw new InvalidOperationException("Document does not exist.");
            }
            var seriesDocumentModel = documentModel as SeriesDocumentModel;
            if (seriesDocumentModel == null)
            {
                throw new InvalidOperationException("Unable to retrieve SeriesDocumentModel.");
            }
            // Only series whose identifier is a DataEntitySeriesDataIdentifier can match. Every
            // series with the same Id is collected, so several series built from one entity are
            // removed together.
            List<ISeries> series = seriesDocumentModel.Series
                .Where(s => (s.DataIdentifier is DataEntitySeriesDataIdentifier sid) && sid.Id == seriesDataIdentifier.Id)
                .ToList();
            if (!series.Any())
            {
                throw new InvalidOperationException("Unknown series.");
            }
            PlotDataManager.RemoveSeries(seriesDocumentModel, series);
        }

        void IVisionCoreApi.RemoveAllSeriesFromDocument(Guid documentId)
        {
            DocumentModel documentModel =
                Project.DocumentsLayoutModels.SelectMany(dvm => dvm.DocumentModels)
                    .FirstOrDefault(dm => dm.Id == documentId);
            if (documentModel == null)
            {
                throw new InvalidOperationException("Document does not exist.");
            }
            var seriesDocumentModel = documentModel as SeriesDocumentModel;
            if (seriesDocumentModel == null)
            {
                throw new InvalidOperationException("Unable to retrieve SeriesDocumentModel.");
            }
            // Clears the series on the model itself rather than through PlotDataManager, unlike
            // RemoveSeriesFromDocument.
            seriesDocumentModel.RemoveAllSeries();
        }

        /// <summary>
        /// Switches to live data with the standard configuration. Loading is by duration, not by
        /// item count, and the interval is given. Exceptions propagate after the finally block
        /// restarts a previously running acquisition.
        /// </summary>
        void IVisionCoreApi.SetTimeRangeLiveDataStandard(Duration duration, int interval)
        {
            lock (_timeRangeLock)
            {
                var wasDataAcquisitonStarted = VisionDataManager.Started;
                if (wasDataAcquisitonStarted)
                {
                    VisionDataManager.Stop();
                }
                try
                {
                    TimeRangeModel tr = Project.TimeRangeModel;
                    tr.TimeRangeMode = TimeRangeMode.LiveData;
                    tr.LiveDataTimeRangeModel.IsConfiguredWithAdvancedMode = false;
                    tr.LiveDataTimeRangeModel.StandardConfiguration.IsDataLoadedForANumberOfItems = false;
                    tr.LiveDataTimeRangeModel.StandardConfiguration.DurationToLoad = duration;
                    tr.LiveDataTimeRangeModel.StandardConfiguration.IntervalNumberOfItems = interval;
                }
                finally
                {
                    if (wasDataAcquisitonStarted)
                    {
                        VisionDataManager.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Live data with the advanced configuration, which has separate durations and intervals
        /// for variables and for other data. Unlike the other time-range setters, a failure here is
        /// logged and not passed to the caller.
        /// </summary>
        void IVisionCoreApi.SetTimeRangeLiveDataAdvanced(Duration variableDuration, Duration otherDuration,
            int variableInterval, int otherInterval)
        {
            lock (_timeRangeLock)
            {
                var wasDataAcquisitonStarted = VisionDataManager.Started;
                if (wasDataAcquisitonStarted)
                {
                    VisionDataManager.Stop();
                }
                try
                {
                    TimeRangeModel tr = Project.TimeRangeModel;
                    tr.TimeRangeMode = TimeRangeMode.LiveData;
                    tr.LiveDataTimeRangeModel.IsConfiguredWithAdvancedMode = true;
                    tr.LiveDataTimeRangeModel.VariablesConfiguration.DurationToLoad = variableDuration;
                    tr.LiveDataTimeRangeModel.VariablesConfiguration.IntervalNumberOfItems = variableInterval;
                    tr.LiveDataTimeRangeModel.OtherConfiguration.DurationToLoad = otherDuration;
                    tr.LiveDataTimeRangeModel.OtherConfiguration.IntervalNumberOfItems = otherInterval;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
                finally
                {
                    if (wasDataAcquisitonStarted)
                    {
                        VisionDataManager.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Historical mode with a custom relative period. ApplyModifications is called only after
        /// both the period kind and the relative time are set.
        /// </summary>
        void IVisionCoreApi.SetTimeRangeHistoricalDataRelative(Duration duration)
        {
            lock (_timeRangeLock)
            {
                var wasDataAcquisitonStarted = VisionDataManager.Started;
                if (wasDataAcquisitonStarted)
                {
                    VisionDataManager.Stop();
                }
                try
                {
                    TimeRangeModel tr = Project.TimeRangeModel;
                    tr.TimeRangeMode = TimeRangeMode.HistoricalDataBasedOnCustomConfiguration;
                    tr.HistoricalDataCustomTimeRangeModel.TimeRangePeriod = TimeRangePeriod.Relative;
                    tr.HistoricalDataCustomTimeRangeModel.RelativeTime = duration;
                    tr.HistoricalDataCustomTimeRangeModel.ApplyModifications();
                }
                finally
                {
                    if (wasDataAcquisitonStarted)
                    {
                        VisionDataManager.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Both start and stop check Started first, so a repeated call does nothing.
        /// </summary>
        void IVisionCoreApi.StartDataAcquisition()
        {
            if (!VisionDataManager.Started)
            {
                VisionDataManager.Start();
            }
        }

        void IVisionCoreApi.StopDataAcquisition()
        {
            if (VisionDataManager.Started)
            {
                VisionDataManager.Stop();
            }
        }

        #endregion

        /// <summary>
        /// Hands VisionDataManager to the base class as its data manager.
        /// </summary>
        protected override DataManager DataManager => VisionDataManager;

        public override IEnumerable<PackageInformation> PackageInformation => _packageInformation;

        /// <summary>
        /// The event fires only when the value actually changes. HandleProjectClosing writes the
        /// field directly, so clearing the name on close raises no event.
        /// </summary>
        public string DisplayedServerName
        {
            get => _displayedServerName;
            private set
            {
                if (value == _displayedServerName)
                {
                    return;
                }
                _displayedServerName = value;
                DisplayedServerNameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Empty for no project, for live data and for a custom period of All. Machine-state and
        /// alarm modes convert the selected items and drop invalid ranges. Absolute periods are
        /// converted without a validity filter. ToArray makes each result a snapshot. Any mode or
        /// period not listed throws ArgumentOutOfRangeException.
        /// </summary>
        public IEnumerable<Lantaria.Common.Configuration.Range.TimeRange> TimeRanges
        {
            get
            {
                CoreProject project = Project;
                if (project == null)
                {
                    return Enumerable.Empty<Lantaria.Common.Configuration.Range.TimeRange>();
                }
                TimeRangeModel trm = project.TimeRangeModel;
                switch (trm.TimeRangeMode)
                {
                    case TimeRangeMode.LiveData:
                        return Enumerable.Empty<Lantaria.Common.Configuration.Range.TimeRange>();
                    case TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions:
                        return trm.HistoricalDataMachineStatesTimeRangeModel.SelectedStateItems
                            .Select(i => new Lantaria.Common.Configuration.Range.TimeRange(i.TimeStampBegin, i.TimeStampEnd))
                            .Where(r => r.IsValid).ToArray();
                    case TimeRangeMode.HistoricalDataBasedOnAlarm:
                        return trm.HistoricalDataAlarmsTimeRangeModel.SelectedStateItems
                            .Select(i => new Lantaria.Common.Configuration.Range.TimeRange(i.TimeStampBegin, i.TimeStampEnd))
                            .Where(r => r.IsValid).ToArray();
                    case TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
                        switch (trm.HistoricalDataCustomTimeRangeModel.TimeRangePeriod)
                        {
                            case TimeRangePeriod.All:
                                return Enumerable.Empty<Lantaria.Common.Configuration.Range.TimeRange>();
                            case TimeRangePeriod.Relative:
                                // Both ends use the same utcNow, so the range is exactly
                                // RelativeTime wide before conversion. For example, with a
                                // RelativeTime of one hour at 12:00 UTC, the range is 11:00 to
                                // 12:00, and each end is then passed through
                                // ConvertToUniversalTime.
                                DateTime utcNow = DateTime.UtcNow;
                                TimeSpan diffTime = trm.HistoricalDataCustomTimeRangeModel.RelativeTime.ToTimeSpan();
                                DateTime start =
                                    TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(utcNow -
                                        diffTime);
                                DateTime end = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(utcNow);
                                return new[]
                                {
                                    new Lantaria.Common.Configuration.Range.TimeRange(start, end)
                                };
                            case TimeRangePeriod.Absolute:
                                return trm.HistoricalDataCustomTimeRangeModel.AbsolutePeriods
                                    .Select(
                                        p =>
                                            new Lantaria.Common.Configuration.Range.TimeRange(p.FromTime,
                                                p.ToTime)).ToArray();
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #region lifecycle

        public override void CreateNewProject()
        {
            // The new project takes the manager's current data interfaces. Initialize closes it
            // again and throws if no active configuration can be loaded.
            Project = new CoreProject(true, VisionDataManager)
            {
                DataInterfaces = DataInterfaces
            };
            base.CreateNewProject();
            Initialize();
        }

        /// <summary>
        /// Same sequence as the parameterless overload, with the given project name.
        /// </summary>
        public override void CreateNewProject(string projectName)
        {
            Project = new CoreProject(true, projectName, VisionDataManager)
            {
                DataInterfaces = DataInterfaces
            };
            base.CreateNewProject();
            Initialize();
        }

        public override void OpenProject(Stream stream, string projectFileName)
        {
            try
            {
                var project = new CoreProject(false, VisionDataManager);
                // Deserializes into a local variable, so a failure here never leaves a partly
                // loaded project in Project.
                project.Deserialize(stream, projectFileName);

                // Assigned before Project, so DisplayedServerNameChanged fires before the project
                // becomes current.
                DisplayedServerName = project.DisplayedServerName;

                Project = project;


                // Runs the same base step as a new project, after the deserialized project is
                // assigned.
                base.CreateNewProject();

                ApplyDataHandlingSettings();

                // With no active configuration, the error message depends on whether any
                // configuration exists at all.
                ActiveConfiguration = DataInterfaceActiveConfigurationLoader();
                if (ActiveConfiguration == null)
                {
                    if (!((ICoreProjectManager)this).Configurations.Any())
                    {
                        throw new ApplicationException(Client.Vision.Properties.Resources.NoConfiguration);
                    }
                    throw new ApplicationException(Client.Vision.Properties.Resources
                        .NoActiveConfigurationInDataInterfaceWhenOpenProject);
                }

                if (ActiveConfiguration != null)
                {
                    HandleActiveConfigurationOpened();
                }
                // Registers the active layout only after the configuration has been applied, so
                // RegisterDocumentModel sees a non-null ActiveConfiguration.
                MakeInitialRegister();
                try
                {
                    if (Project.TimeRangeModel != null)
                    {
                        VisionDataManager.TimeRangeModel = Project.TimeRangeModel;
                    }
                    // Runs after the time-range model is handed to VisionDataManager. A
                    // LimitationException closes the project and is turned into an
                    // ApplicationException.
                    Project.TryCheckPerformanceLoad();
                }
                catch (LimitationException ex)
                {
                    _logger.Warning(ex, "No performance allowed with that project.");
                    CloseProject();
                    throw new ApplicationException(Messages.UnableToLoadDueToPerformance);
                }

                TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone = Project.TimestampTimeZone;

                // ProjectOpened is raised before the project's data interfaces are added and
                // before acquisition starts.
                ProjectOpened?.Invoke(this, EventArgs.Empty);

                // Acquisition starts only when the data sources are not in the NotConnected state
                // after the project's interfaces are added. Initialize, by contrast, always starts
                // it.
                MonitoredTask.ExecuteTask(() =>
                    {
                        AddRemoveDataInterfaces(project.DataInterfaces, Enumerable.Empty<IDataInterface>());
                        if (DataSources.ConnectionState != DataSourcesConnectionState.NotConnected)
                        {
                            VisionDataManager.Start();
                        }
                    }, "CoreManager.Initialize");
            }
            catch (LicenseException ex)
            {
                _logger.Error(ex);
                throw;
            }
            catch (Exception ex)
            {
                Project?.Dispose();
                Project = null;
                _logger.Error(ex, "Error opening project.");
                throw;
            }
        }

        /// <summary>
        /// Errors while releasing the managers are logged, so base.Dispose always runs. The
        /// performance-settings subscription from the constructor is removed here.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                VisionDataManager?.Dispose();
                PlotDataManager.Dispose();
                _packageInformation.Clear();
                AnalysisParameterManager?.Dispose();
                LantariaSingletonSettingsBase<PerformanceSettings>.Instance.SettingsChanged -=
                    OnPerformanceSettingsChange;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "An exception has been thrown while disposing.");
            }
            base.Dispose();
        }

        #endregion

        #region handle events

        protected override void HandleConnectionsChanged()
        {
            // A change in connections can change whether analysis parameters may be offered.
            UpdateAnalysisParametersSupport();
        }

        protected override void HandleActiveConfigurationChanged()
        {
            // Throws if the active configuration became null.
            SetActiveConfiguration();
        }

        /// <summary>
        /// Subscribes to the new project's events, then pushes its current time-range mode into
        /// every series document.
        /// </summary>
        protected override void HandleProjectAdded()
        {
            RegisterCoreProjectEvents();
            UpdateSeriesDocumentModelsAccordingToTimeRange();
        }

        protected override void HandleProjectRemoved()
        {
            UnregisterCoreProjectEvents();
        }

        protected override void HandleProjectSaving()
        {
        }

        /// <summary>
        /// Detaches the time-range model and clears the server name, the current layout and the
        /// data manager's configuration. The name field is written directly, so no event is raised.
        /// </summary>
        protected override void HandleProjectClosing()
        {
            VisionDataManager.TimeRangeModel = null;
            _displayedServerName = string.Empty;
            _currentDocumentLayoutModel = null;
            VisionDataManager.ClearConfiguration();
        }

        #endregion

        /// <summary>
        /// Used only for new projects. Unlike OpenProject, data-handling settings are applied after
        /// the initial register. The time zone is site time only when exactly one site zone is
        /// available; with zero or two, for example, it is local computer time. Acquisition then
        /// starts unconditionally.
        /// </summary>
        private void Initialize()
        {
            ActiveConfiguration = DataInterfaceActiveConfigurationLoader();
            if (ActiveConfiguration == null)
            {
                CloseProject();
                throw new ApplicationException(Client.Vision.Properties.Resources
                    .NoActiveConfigurationInDataInterfaceWhenNewProject);
            }
            HandleActiveConfigurationOpened();
            MakeInitialRegister();
            ApplyDataHandlingSettings();
            VisionDataManager.TimeRangeModel = Project.TimeRangeModel;
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone =
                TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos.Count() == 1
                    ? TimestampTimeZone.SiteTime
                    : TimestampTimeZone.LocalComputerTime;

            ProjectCreated?.Invoke(this, EventArgs.Empty);

            VisionDataManager.Start();
        }

        /// <summary>
        /// Clears first, so repeated calls do not duplicate entries. The first entry describes the
        /// project file; after it comes one entry per registered PlotType.
        /// </summary>
        private void InitializePackageInformation()
        {
            _packageInformation.Clear();
            _packageInformation.Add(new PackageInformation(CORE_PROJECT_PACKAGE_NAME, CoreProject.ProjectFileVersion,
                CoreProject.FileVersionConverters));
            foreach (PlotType pt in DocumentTypeManager.DocumentTypes.OfType<PlotType>())
            {
                _packageInformation.Add(new PackageInformation(pt.SystemName, pt.Version, pt.FileVersionConverters));
            }
        }

        /// <summary>
        /// Registers the active layout only, records it as current, and marks the register as done
        /// for MakeFinalUnregister.
        /// </summary>
        private void MakeInitialRegister()
        {
            if (Project != null)
            {
                RegisterDocumentLayoutModel(Project.ActiveDocumentsLayoutModel);
                UpdateAnalysisParametersSupport();
                _initialRegisterDone = true;
                _currentDocumentLayoutModel = Project.ActiveDocumentsLayoutModel;
            }
        }

        private void MakeFinalUnregister()
        {
            // The flag makes unregistering happen only once after a matching initial register. It
            // also refills the package information.
            if (_initialRegisterDone)
            {
                // Unregisters every layout of the project, not only the current one.
                foreach (DocumentsLayoutModel dvm in Project.DocumentsLayoutModels)
                {
                    UnregisterDocumentLayoutModel(dvm);
                }
                InitializePackageInformation();
                _currentDocumentLayoutModel = null;
                _initialRegisterDone = false;
            }
        }

        /// <summary>
        /// Performance setting changes can alter screen-width-based decimation, so the item counts
        /// are recomputed.
        /// </summary>
        private void OnPerformanceSettingsChange(object sender, PerformanceSettingsEventArgs e)
        {
            ApplyDataHandlingSettings();
        }

        /// <summary>
        /// Sets how many items to load with decimation from the width resolution of each data
        /// category: SinglePoint for variables, Collected for other data. Without a project or
        /// time-range model it does nothing.
        /// </summary>
        private void ApplyDataHandlingSettings()
        {
            if (Project?.TimeRangeModel != null)
            {
                Project.TimeRangeModel.NumberOfVariablesItemsToLoadUsingDecimation =
                    SizeHelper.Instance.GetWidthResolution(DataCategory.SinglePoint);
                Project.TimeRangeModel.NumberOfOtherItemsToLoadUsingDecimation =
                    SizeHelper.Instance.GetWidthResolution(DataCategory.Collected);
            }
        }

        /// <summary>
        /// Support needs both data sources that are not NotConnected and
        /// AnalysisParametersSupported. The result is written to every series document in every
        /// layout, not only the active one.
        /// </summary>
        private void UpdateAnalysisParametersSupport()
        {
            if (Project == null)
            {
                return;
            }
            var areAnalysisParametersSupported = DataSources.ConnectionState != DataSourcesConnectionState.NotConnected &&
                                                 AnalysisParametersSupported;
            Project.DocumentsLayoutModels
                .SelectMany(v => v.DocumentModels)
                .OfType<SeriesDocumentModel>().ForEach(
                    m => { m.SupportsAnalysisParameters = areAnalysisParametersSupported; });
        }

        /// <summary>
        /// Needs Project and its TimeRangeModel to be non-null. UnregisterCoreProjectEvents undoes
        /// these subscriptions and then runs the final unregister.
        /// </summary>
        private void RegisterCoreProjectEvents()
        {
            SeriesSplitModeManager.TimeRangeModel = Project.TimeRangeModel;
            Project.TimeRangeModel.TimeRangeChanged += OnCoreProjectTimeRangeModelTimeRangeChanged;
            Project.DocumentsLayoutModelRemoved += OnCoreProjectDocumentsLayoutModelRemoved;
            Project.ActiveDocumentsLayoutModelChanged += OnCoreProjectActiveDocumentsLayoutChanged;
        }

        private void UnregisterCoreProjectEvents()
        {
            SeriesSplitModeManager.TimeRangeModel = null;
            Project.DocumentsLayoutModelRemoved -= OnCoreProjectDocumentsLayoutModelRemoved;
            Project.TimeRangeModel.TimeRangeChanged -= OnCoreProjectTimeRangeModelTimeRangeChanged;
            Project.ActiveDocumentsLayoutModelChanged -= OnCoreProjectActiveDocumentsLayoutChanged;
            MakeFinalUnregister();
        }

        /// <summary>
        /// Elapsed time is enabled in every historical mode except a custom configuration with
        /// period All. Custom Relative enables it, custom All and live data disable it. Every
        /// series document in every layout also has its last cursor value reset.
        /// </summary>
        private void UpdateSeriesDocumentModelsAccordingToTimeRange()
        {
            var liveDataMode = Project.TimeRangeModel.TimeRangeMode == TimeRangeMode.LiveData;
            var elapsedTimeEnabled =
                !liveDataMode &&
                (Project.TimeRangeModel.TimeRangeMode != TimeRangeMode.HistoricalDataBasedOnCustomConfiguration ||
                 Project.TimeRangeModel.HistoricalDataCustomTimeRangeModel.TimeRangePeriod !=
                 TimeRangePeriod.All);
            foreach (SeriesDocumentModel m in
                Project.DocumentsLayoutModels.SelectMany(v => v.DocumentModels).OfType<SeriesDocumentModel>())
            {
                m.IsLiveData = liveDataMode;
                m.ResetLastCursorValue();
                if (m is ISeriesDocumentModelWithElapsedTime m1)
                {
                    m1.ElapsedTimeEnabled = elapsedTimeEnabled;
                }
            }
        }

        /// <summary>
        /// Ignores null. After registering each series document, it refreshes time-range flags and
        /// updates filters, then subscribes to the layout's add and remove events so later changes
        /// follow it.
        /// </summary>
        private void RegisterDocumentLayoutModel(DocumentsLayoutModel documentsLayoutModel)
        {
            if (documentsLayoutModel == null)
            {
                return;
            }
            foreach (SeriesDocumentModel sdm in
                documentsLayoutModel.DocumentModels.OfType<SeriesDocumentModel>())
            {
                RegisterDocumentModel(sdm);
            }
            UpdateSeriesDocumentModelsAccordingToTimeRange();
            VisionDataManager.UpdateFilters(false);
            documentsLayoutModel.DocumentModelAdded += OnActiveDocumentsLayoutModelPlotModelAdded;
            documentsLayoutModel.DocumentModelRemoved += OnActiveDocumentsLayoutModelPlotModelRemoved;
            documentsLayoutModel.AllDocumentModelsRemoved += OnActiveDocumentsLayoutModelAllPlotModelRemoved;
        }

        /// <summary>
        /// Mirror of RegisterDocumentLayoutModel, but without refreshing time-range flags or
        /// filters.
        /// </summary>
        private void UnregisterDocumentLayoutModel(DocumentsLayoutModel documentsLayoutModel)
        {
            if (documentsLayoutModel == null)
            {
                return;
            }
            foreach (SeriesDocumentModel sdm in
                documentsLayoutModel.DocumentModels.OfType<SeriesDocumentModel>())
            {
                UnregisterDocumentModel(sdm);
            }
            documentsLayoutModel.DocumentModelAdded -= OnActiveDocumentsLayoutModelPlotModelAdded;
            documentsLayoutModel.DocumentModelRemoved -= OnActiveDocumentsLayoutModelPlotModelRemoved;
            documentsLayoutModel.AllDocumentModelsRemoved -= OnActiveDocumentsLayoutModelAllPlotModelRemoved;
        }

        private void RegisterDocumentModel(SeriesDocumentModel seriesDocumentModel)
        {
            if (seriesDocumentModel == null)
            {
                return;
            }
            // A document is registered as having data only when the data sources are not
            // NotConnected and an active configuration is loaded.
            bool hasData = DataSources.ConnectionState != DataSourcesConnectionState.NotConnected &&
                           ActiveConfiguration != null;
            PlotDataManager.RegisterSeriesDocumentModel(seriesDocumentModel, hasData);
        }

        private void UnregisterDocumentModel(SeriesDocumentModel seriesDocumentModel)
        {
            if (seriesDocumentModel == null)
            {
                return;
            }
            PlotDataManager.UnregisterSeriesDocumentModel(seriesDocumentModel);
        }

        /// <summary>
        /// Raises ConfigurationOpened first, then applies the configuration to the project.
        /// </summary>
        private void HandleActiveConfigurationOpened()
        {
            ConfigurationOpened?.Invoke(this, EventArgs.Empty);
            SetActiveConfiguration();
        }

        /// <summary>
        /// Throws with no active configuration and does nothing further without a project. It
        /// resets zoom on every plot and records the configuration revision. A running acquisition
        /// is stopped while both data managers and all configuration trees take the new
        /// configuration, then restarted.
        /// </summary>
        private void SetActiveConfiguration()
        {
            if (ActiveConfiguration == null)
            {
                throw new InvalidOperationException("The active configuration is not defined.");
            }
            if (Project != null)
            {
                foreach (PlotModel pm in Project.DocumentsLayoutModels.SelectMany(m => m.DocumentModels).OfType<PlotModel>())
                {
                    pm.ResetZoom();
                }
                Project.ConfigurationRevision = ActiveConfiguration.Revision;
                var wasDataAcquisitonStarted = VisionDataManager.Started;
                if (wasDataAcquisitonStarted)
                {
                    VisionDataManager.Stop();
                }

                VisionDataManager.UpdateToActiveConfiguration(ActiveConfiguration);
                PlotDataManager.UpdateToActiveConfiguration(ActiveConfiguration);
                foreach (ConfigurationTreeModel ctm in Project.ConfigurationTreeModels)
                {
                    // The selection is copied before the root is replaced, so the same nodes can
                    // be handed back afterwards.
                    IConfigurationNode[] ss = ctm.SelectedConfigurationNodes.ToArray();
                    ctm.ConfigurationRootNode = ActiveConfiguration;
                    ctm.SelectedConfigurationNodes = ss;
                }
                if (wasDataAcquisitonStarted)
                {
                    VisionDataManager.Start();
                }
            }
        }

        #region event handlers

        /// <summary>
        /// After a time-range change, it resets zoom, refreshes flags and split modes, and updates
        /// filters with every flag set. In live mode it also moves cursors to the newest data.
        /// </summary>
        private void OnCoreProjectTimeRangeModelTimeRangeChanged(TimeRangeModel sender, EventArgs args)
        {
            foreach (PlotModel pm in Project.DocumentsLayoutModels.SelectMany(m => m.DocumentModels).OfType<PlotModel>())
            {
                pm.ResetZoom();
            }
            UpdateSeriesDocumentModelsAccordingToTimeRange();
            SeriesSplitModeManager.UpdateAllSeriesDocumentModels();
            VisionDataManager.UpdateFilters(true, true, true, true);
            if (Project.TimeRangeModel.TimeRangeMode == TimeRangeMode.LiveData)
            {
                // One-index cursors move to their end; two-index cursors, in the next loop, move
                // to the end of time.
                foreach (PlotModel pm in
                    Project.DocumentsLayoutModels.SelectMany(m => m.DocumentModels)
                        .OfType<PlotModel>()
                        .Where(m => m.DataCursor is SingleDataCursor1Index))
                {
                    ((SingleDataCursor1Index)pm.DataCursor).MoveToEnd();
                }
                foreach (PlotModel pm in
                    Project.DocumentsLayoutModels.SelectMany(m => m.DocumentModels)
                        .OfType<PlotModel>()
                        .Where(m => m.DataCursor is SingleDataCursor2Indexes))
                {
                    ((SingleDataCursor2Indexes)pm.DataCursor).MoveToEndOfTime();
                }
            }
        }

        private void OnCoreProjectDocumentsLayoutModelRemoved(CoreProject sender,
            DocumentsLayoutModelRemovedEventArgs args)
        {
            // Clearing the current layout when it is the one removed stops the next active-layout
            // change from unregistering it a second time.
            UnregisterDocumentLayoutModel(args.DocumentsLayoutModel);
            if (Equals(_currentDocumentLayoutModel, args.DocumentsLayoutModel))
            {
                _currentDocumentLayoutModel = null;
            }
        }

        /// <summary>
        /// Unregisters the previous layout, sets split-mode descriptors on the new active layout's
        /// series documents before registering them, and records the new layout as current even
        /// when it is null.
        /// </summary>
        private void OnCoreProjectActiveDocumentsLayoutChanged(CoreProject sender, EventArgs args)
        {
            if (_currentDocumentLayoutModel != null)
            {
                UnregisterDocumentLayoutModel(_currentDocumentLayoutModel);
            }
            if (Project.ActiveDocumentsLayoutModel != null)
            {
                foreach (SeriesDocumentModel m in Project.ActiveDocumentsLayoutModel.DocumentModels.OfType<SeriesDocumentModel>())
                {
                    SeriesSplitModeManager.SetSeriesDocumentModelDescriptor(
                        m);
                }
                RegisterDocumentLayoutModel(Project.ActiveDocumentsLayoutModel);
            }
            _currentDocumentLayoutModel = Project.ActiveDocumentsLayoutModel;
        }

        private void OnActiveDocumentsLayoutModelAllPlotModelRemoved(DocumentsLayoutModel documentsLayoutModel,
            EventArgs args)
        {
            // Unregisters all series document models known to PlotDataManager, not only those of
            // this layout.
            PlotDataManager.UnregisterAllSeriesDocumentModels();
        }

        private void OnActiveDocumentsLayoutModelPlotModelRemoved(DocumentsLayoutModel sender,
            DocumentModelRemovedEventArgs args)
        {
            // The as cast gives null for documents that are not series documents, and
            // UnregisterDocumentModel ignores null.
            UnregisterDocumentModel(args.DocumentModel as SeriesDocumentModel);
        }

        /// <summary>
        /// Only series documents are handled. Filters are updated only when the new document
        /// already holds series, since an empty one has nothing to filter.
        /// </summary>
        private void OnActiveDocumentsLayoutModelPlotModelAdded(DocumentsLayoutModel sender,
            DocumentModelAddedEventArgs args)
        {
            var seriesDocumentModel = args.DocumentModel as SeriesDocumentModel;
            if (seriesDocumentModel != null)
            {
                SeriesSplitModeManager.SetSeriesDocumentModelDescriptor(seriesDocumentModel);
                RegisterDocumentModel(seriesDocumentModel);
                UpdateSeriesDocumentModelsAccordingToTimeRange();
                if (seriesDocumentModel.Series.Any())
                {
                    VisionDataManager.UpdateFilters(false);
                }
            }
        }

        #endregion

    }
}
