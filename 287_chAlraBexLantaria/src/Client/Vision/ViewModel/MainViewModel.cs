/*
 * Acts as the application's root view model: it creates one VisionCoreManager, re-raises that
 * manager's project, connection and data events, and wires the manager's current project into the
 * project explorer, the hardware and machinery trees, the time range view model and one
 * DocumentLayoutViewModel per layout model. Calls must come in order: construct, then Initialize
 * (creates CoreManager and TimeRangeViewModel), then OpenProject or CreateNewProject. The core
 * manager's ProjectOpened and ProjectCreated events then trigger RegisterCoreProjectViewModel, and
 * CloseProject tears down. Each layout Id also owns a most-recent-last list of series document
 * models, which SetDataToActivePlot searches to decide which plot receives selected entities.
 */
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Controls.ConfigurationTree;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObvaFen.Plot.Winform;
using ObvaFen.Plot.Winform.ViewModel;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Service;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel
{
    public class MainViewModel : IDocumentLayoutOwnerViewModel
    {
        /// <summary>
        /// The static constructor hands this name to
        /// ClientAccessHistory.Instance.ConfigureInstance. SaveServerUsage later records each used
        /// data interface in that history.
        /// </summary>
        private const string HISTORY_FILENAME = "VisionProjectHistory.xml";

        #region fields

        /// <summary>
        /// Read and written only under _initializationLock, so Initialize does its work once even
        /// if called concurrently or repeatedly.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Shared by all instances and assigned in the static constructor. CloseProject uses it to
        /// record failures it swallows so teardown can continue.
        /// </summary>
        private static readonly ch.AlraBex.Lantaria.Logger _logger;

        /// <summary>
        /// Backing field for ActiveDocumentLayoutViewModel. UpdateActiveSeriesDocumentModelHistory
        /// reads its Id directly, so it must be non-null when that method runs.
        /// </summary>
        private IDocumentLayoutViewModel _activeDocumentLayoutViewModel;

        /// <summary>
        /// Keyed by view model Id. Lookups elsewhere use the project's layout model Ids, so the
        /// code relies on each view model's Id matching the Id of the layout model it wraps.
        /// </summary>
        private readonly Dictionary<Guid, IDocumentLayoutViewModel> _documentLayoutViewModels;
        /// <summary>
        /// Used by CloseProject to run the explorer and tree clears on the UI thread, and passed on
        /// to the explorer and time range view models.
        /// </summary>
        private readonly ISynchronizeInvoke _uiThreadInvoker;
        /// <summary>
        /// Only forwarded to VisionCommunicationService when StartVisionService runs.
        /// </summary>
        private readonly IContainerExtension _container;
        /// <summary>
        /// Null until StartVisionService is called; Dispose releases it if present.
        /// </summary>
        private VisionCommunicationService _visionService;

        #endregion fields

        #region events

        /// <summary>
        /// Each CoreManager* event is raised by a private handler further down with the core
        /// manager's original sender and arguments, so subscribers see the same objects as if they
        /// had subscribed to CoreManager directly.
        /// </summary>
        public event EventHandler<IDataHandlingDataProvider, EventArgs> CoreManagerConnectionsChanged;

        public event EventHandler<ICoreProjectManager, DataInterfacesUpdateEventArgs> CoreManagerDataInterfacesRequireUpdate;

        public event EventHandler<ICoreProjectManager, EventArgs> CoreManagerProjectClosed;

        public event EventHandler<ICoreProjectManager, EventArgs> CoreManagerBeforeProjectClosed;

        public event EventHandler<ICoreProjectManager, ActiveConfigurationChangedEventArgs> CoreManagerActiveConfigurationChanged;

        public event EventHandler<VisionCoreManager, EventArgs> CoreManagerProjectCreated;

        public event EventHandler<VisionCoreManager, EventArgs> CoreManagerProjectOpened;

        public event EventHandler<VisionCoreManager, EventArgs> CoreManagerDisplayedServerNameChanged;

        /// <summary>
        /// The VisionDataManager* events are re-raised the same way from the data manager events,
        /// which RegisterDataManagerEvents attaches during Initialize.
        /// </summary>
        public event EventHandler<DataManager, EventArgs> VisionDataManagerDataAcquisitionStartedStopped;

        public event EventHandler<DataManager, EventArgs> VisionDataManagerLoadItemsFinished;

        public event EventHandler<DataManager, LoadDataItemsFinishedEventArgs> VisionDataManagerLoadDataItemsFinished;

        public event EventHandler<DataManager, EventArgs> VisionDataManagerBeginLoadingItems;

        /// <summary>
        /// Raised with CoreManager.Project as sender after the new view model is registered and its
        /// history list exists.
        /// </summary>
        public event EventHandler<CoreProject, DocumentLayoutViewModelAddedEventArgs> DocumentLayoutViewModelAdded;

        /// <summary>
        /// Raised after the view model and its history entry are gone; the args carry null if the
        /// removed layout was never tracked here.
        /// </summary>
        public event EventHandler<CoreProject, DocumentLayoutViewModelRemovedEventArgs> DocumentLayoutViewModelRemoved;

        /// <summary>
        /// Raised at the end of SetSelectedTimeRangeMode whenever a time range model exists,
        /// whether or not the mode was changed.
        /// </summary>
        public event EventHandler TimeRangeModeInitialized;

        /// <summary>
        /// Raised once InitializeDocumentLayoutViewModels has built every layout view model and
        /// selected the active one.
        /// </summary>
        public event EventHandler DocumentLayoutsViewModelsInitialized;

        /// <summary>
        /// SeriesDocumentModelsChanging and SeriesDocumentModelsChanged bracket every history
        /// update, even when the activated document is not a series document and nothing changes.
        /// </summary>
        public event EventHandler SeriesDocumentModelsChanging;

        public event EventHandler SeriesDocumentModelsChanged;

        #endregion events

        #region properties

        /// <summary>
        /// Created in Initialize, so it is null before that; ActiveConfigurationView's setter and
        /// CreateDocument dereference it.
        /// </summary>
        public TimeRangeViewModel TimeRangeViewModel { get; private set; }

        /// <summary>
        /// Created once in Initialize; most members dereference it without a null check and so need
        /// Initialize to have run.
        /// </summary>
        public VisionCoreManager CoreManager { get; private set; }

        /// <summary>
        /// Replaced by OpenProject and CreateNewProject. CloseProject closes, disposes and nulls
        /// it.
        /// </summary>
        public ProjectManager ProjectManager { get; set; }

        private readonly object _initializationLock = new object();
        /// <summary>
        /// Serializes CreateDocument, so two concurrent calls cannot compute the same new name from
        /// the same list of existing document names.
        /// </summary>
        private readonly object _namingLock = new object();

        public ConfigurationView ActiveConfigurationView
        {
            get => _activeConfigurationView;
            // Does nothing when the new view equals the current one. Otherwise it stores the value
            // and hands MonitoredTask a job that sets the view on the name manager of every series
            // document model across all of the project's layouts. The lambda captures value, not
            // the field. The time range view model is updated on the calling thread.
            set
            {
                if (!Equals(_activeConfigurationView, value))
                {
                    _activeConfigurationView = value;
                    MonitoredTask.ExecuteTask(() =>
                    {
                        if (CoreManager?.Project != null)
                        {
                            foreach (var seriesDocumentModel in CoreManager.Project.DocumentsLayoutModels.SelectMany(m => m.DocumentModels).OfType<SeriesDocumentModel>())
                            {
                                seriesDocumentModel.HierarchicalNameManager.ConfigurationView = value;
                            }
                        }
                    }, "clear plot model");
                    // TimeRangeViewModel must already exist, so this setter is only usable after
                    // Initialize.
                    TimeRangeViewModel.ConfigurationView = value;
                }
            }
        }

        /// <summary>
        /// Maps a layout Id to its series document models in activation order, most recent last.
        /// GetSeriesDocumentModel scans from the end, so the most recently activated compatible
        /// plot wins.
        /// </summary>
        public Dictionary<Guid, List<SeriesDocumentModel>> ActiveSeriesDocumentModelsHistory { get; set; }

        public IDocumentLayoutViewModel ActiveDocumentLayoutViewModel
        {
            get => _activeDocumentLayoutViewModel;
            // Does nothing if the same instance is assigned again. Otherwise it subscribes to the
            // new layout's active-document changes, then makes the project's layout model with the
            // same Id the active one. When value is null, value?.Id is null, no Guid compares
            // equal to it, and the project's active layout is left as it was.
            set
            {
                if (_activeDocumentLayoutViewModel == value)
                {
                    return;
                }

                _activeDocumentLayoutViewModel = value;

                if (_activeDocumentLayoutViewModel != null)
                {
                    _activeDocumentLayoutViewModel.ActiveDocumentViewModelChanged += OnActiveDocumentViewModelChanged;
                }

                var activeDocumentsLayoutModel = CoreManager.Project?.DocumentsLayoutModels.FirstOrDefault(v => v.Id == value?.Id);
                if (activeDocumentsLayoutModel != null)
                {
                    CoreManager.Project.ActiveDocumentsLayoutModel = activeDocumentsLayoutModel;
                }
            }
        }

        /// <summary>
        /// Every change of the active document inside the active layout moves that document's model
        /// to the end of its layout's history.
        /// </summary>
        private void OnActiveDocumentViewModelChanged(IDocumentLayoutViewModel sender, DocumentViewModelEventArgs args)
        {
            UpdateActiveSeriesDocumentModelHistory(args.DocumentViewModel);
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so external Clear or Add calls change
        /// the state used here.
        /// </summary>
        public Dictionary<Guid, IDocumentLayoutViewModel> DocumentLayoutViewModels => _documentLayoutViewModels;

        public ProjectExplorerControlViewModel ProjectExplorerControlViewModel { get; }

        public ConfigurationTreeControlViewModel TreeMachineryControlViewModel { get; }

        public ConfigurationTreeControlViewModel TreeHardwareControlViewModel { get; }

        /// <summary>
        /// Set to the project's active layout Id when layout view models are built, and reset to
        /// Guid.Empty on close. OnProjectDocumentLayoutModelRemoved compares against it to decide
        /// whether a replacement active layout must be chosen.
        /// </summary>
        public Guid CurrentDocumentManagerId { get; set; }

        private ConfigurationView _activeConfigurationView;

        #endregion properties

        /// <summary>
        /// Runs once, before the first use of MainViewModel. It sets up the logger and the
        /// access-history file and registers the factories, so every instance sees the same
        /// registrations.
        /// </summary>
        static MainViewModel()
        {
            _logger = LoggerProvider.GetLogger(nameof(MainViewModel));

            ClientAccessHistory.Instance.ConfigureInstance(HISTORY_FILENAME);

            // register document factories
            foreach (var factory in StandardDocumentFactoryProvider.AllDocumentFactories)
            {
                DocumentFactoryManager.RegisterDocumentFactory(factory);
            }
        }

        /// <summary>
        /// Builds only the child view models and empty dictionaries; CoreManager does not exist
        /// yet. The explorer receives a lambda instead of the value, so it reads whatever
        /// CoreManager is at the moment it asks, including the instance created later by
        /// Initialize.
        /// </summary>
        public MainViewModel(ISynchronizeInvoke uiThreadInvoker, IContainerExtension container)
        {
            _uiThreadInvoker = uiThreadInvoker;
            _container = container;
            ProjectExplorerControlViewModel = new ProjectExplorerControlViewModel(_uiThreadInvoker, () => CoreManager);
            TreeMachineryControlViewModel = new ConfigurationTreeControlViewModel();
            TreeHardwareControlViewModel = new ConfigurationTreeControlViewModel();
            ActiveSeriesDocumentModelsHistory = new Dictionary<Guid, List<SeriesDocumentModel>>();
            _documentLayoutViewModels = new Dictionary<Guid, IDocumentLayoutViewModel>();
        }

        /// <summary>
        /// Idempotent: a second call returns at the flag check. CoreManager must be created before
        /// its events are hooked, and the time range view model takes
        /// CoreManager.VisionDataManager, so the order of these steps matters.
        /// </summary>
        public void Initialize()
        {
            lock (_initializationLock)
            {
                if (_isInitialized)
                {
                    return;
                }

                CoreManager = new VisionCoreManager();
                RegisterCoreManagerEvents();
                RegisterDataManagerEvents();

                TimeRangeViewModel = new TimeRangeViewModel(CoreManager.VisionDataManager, new ConfigurationTreeModelsMachinesProvider(), _uiThreadInvoker);
                // Subscribes to a process-wide singleton; OnChannelIdentificationSettingsChanged
                // pushes the new mode into every open series document view.
                ChannelIdentificationSettings.Instance.SettingChanged += OnChannelIdentificationSettingsChanged;

                _isInitialized = true;
            }
        }

        public void StartVisionService() => _visionService = new VisionCommunicationService(_container);

        /// <summary>
        /// The child view model and service are released first, handlers are detached next, and
        /// CoreManager is disposed last, so no handler here runs against a disposed manager. The
        /// unregister methods dereference CoreManager and VisionDataManager directly, so Dispose
        /// expects Initialize to have run.
        /// </summary>
        public void Dispose()
        {
            TimeRangeViewModel?.Dispose();
            _visionService?.Dispose();

            // remove all core manager project events form the ui
            UnregisterCoreManagerEvents();
            UnregisterDataManagerEvents();

            // dispose the core manager of the app
            CoreManager?.Dispose();
        }

        /// <summary>
        /// Called from OnProjectOpened and OnProjectCreated; returns without effect when there is
        /// no project. It subscribes to the project's layout events, passes the project to the
        /// explorer, and attaches the hardware and machinery tree models. SingleOrDefault yields
        /// null when a view has no model and throws if a view has more than one.
        /// </summary>
        public void RegisterCoreProjectViewModel()
        {
            if (CoreManager?.Project == null)
            {
                return;
            }

            CoreManager.Project.ActiveDocumentsLayoutModelChanged += OnProjectActiveDocumentsLayoutModelChanged;
            CoreManager.Project.DocumentsLayoutModelAdded += OnProjectDocumentLayoutModelAdded;
            CoreManager.Project.DocumentsLayoutModelRemoved += OnProjectDocumentLayoutModelRemoved;

            ProjectExplorerControlViewModel.SetCoreProject(CoreManager.Project, ProjectManager);

            TreeHardwareControlViewModel.SetModel(CoreManager.Project.ConfigurationTreeModels.SingleOrDefault(m => m.ConfigurationView.Equals(ConfigurationView.Hardware)));
            TreeMachineryControlViewModel.SetModel(CoreManager.Project.ConfigurationTreeModels.SingleOrDefault(m => m.ConfigurationView.Equals(ConfigurationView.Machinery)));
            CoreManager.Project.DisplayedServerName = CoreManager.DisplayedServerName;

            RegisterTimeRangeModel();
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneChanged;
            // The time range model must be assigned before SetSelectedTimeRangeMode, which returns
            // early while it is null.
            TimeRangeViewModel.TimeRangeModel = CoreManager?.Project.TimeRangeModel;
            TimeRangeViewModel.SetProjectConfigurationTreeModelsMachinesProvider(CoreManager?.Project);

            SetSelectedTimeRangeMode();

            // Runs last so that selecting the active layout view model can rely on the project's
            // layout models and the time range wiring already being in place.
            InitializeDocumentLayoutViewModels();
        }

        /// <summary>
        /// Does not open the file itself. It replaces ProjectManager and returns the path the
        /// caller should use: the given path, or, when the file is read-only, the path returned by
        /// CreateReadOnlyCopy.
        /// </summary>
        public string OpenProject(string fileName)
        {
            ProjectManager = new ProjectManager(CoreManager);
            if (ProjectManager.IsReadOnly(fileName))
            {
                fileName = ProjectManager.CreateReadOnlyCopy(fileName);
            }
            return fileName;
        }

        /// <summary>
        /// Connects the given interfaces and collects "DisplayName state" texts for each one that
        /// failed. If none connected, it clears the interfaces, disposes the new ProjectManager and
        /// returns without creating a project. A partial connection still creates the project: with
        /// three interfaces of which one fails, the state is PartiallyConnected, one message is
        /// returned and CreateNew runs.
        /// </summary>
        public ConnectionResult CreateNewProject(IEnumerable<IDataInterface> dataInterfaces, string projectName = null)
        {
            var errorMessage = new List<string>();
            ProjectManager = new ProjectManager(CoreManager);
            // Adds every given interface and removes none; the empty collection expression is the
            // removal list.
            CoreManager.AddRemoveDataInterfaces(dataInterfaces, []);
            if (CoreManager.DataSources.ConnectionState == DataSourcesConnectionState.PartiallyConnected
                || CoreManager.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
                CoreManager.DataInterfaceFacade.DataInterfaces.ForEach(i =>
                {
                    if (i.ConnectionState.State != Connectivity.ConnectedObjectConnectionState.Connected)
                    {
                        errorMessage.Add(i.DisplayName + " " + i.ConnectionState.LocalizedText);
                    }
                });

                if (CoreManager.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
                {
                    CoreManager.ClearDataInterfaces();
                    ProjectManager.Dispose();

                    var connectionResult = new ConnectionResult
                    {
                        ConnectionStatus = CoreManager.DataSources.ConnectionState,
                        ErrorMessages = errorMessage
                    };
                    
                    return connectionResult;
                }
            }

            // Only null selects the parameterless CreateNew; an empty string is passed on as a
            // name.
            if (projectName == null)
            {
                ProjectManager.CreateNew();
            }
            else
            {
                ProjectManager.CreateNew(projectName);
            }

            // Records each interface the core manager now holds in the access history, including
            // those from a partial connection.
            CoreManager.DataInterfaces.ForEach(SaveServerUsage);

            var connectionConnectionResult = new ConnectionResult
            {
                ConnectionStatus = CoreManager.DataSources.ConnectionState,
                ErrorMessages = errorMessage
            };
                
            return connectionConnectionResult;
        }

        public void SetDataSources(IEnumerable<IDataInterface> dataInterfaces)
        {
            // Computes three sets against the current interfaces. For example, with current {A, B}
            // and input {B, C} where B is not connected: B is reconnected, C is connected and A is
            // removed from the project.
            var dataInterfacesToDisconnect = dataInterfaces.Where(i => CoreManager.DataInterfaces.Contains(i) && !i.IsConnected).ToArray();
            var dataInterfacesToConnect = dataInterfaces.Where(i => !CoreManager.DataInterfaces.Contains(i)).ToArray();
            var dataInterfacesToRemoveFromProject = CoreManager.DataInterfaces.Where(i => !dataInterfaces.Contains(i)).ToArray();

            // When all three sets are empty, the data manager is neither stopped nor restarted.
            if (!dataInterfacesToConnect.Any() && !dataInterfacesToRemoveFromProject.Any() && !dataInterfacesToDisconnect.Any())
            {
                // the data interfaces are the same as the already connected ones
                return;
            }

            // The license check covers only interfaces that are being newly connected. It throws
            // before the data manager is stopped, so a refused call leaves everything as it was.
            if (!ch.AlraBex.Lantaria.Licensing.LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, 16))
            {
                // it is not allowed to connect to remote data source
                if (dataInterfacesToConnect.Any(i => !i.IsLocal))
                {
                    throw new InvalidRemoteAccessPermissionException();
                }
            }

            // stop the data manager
            {
                // Stopping before the interface changes and calling Start afterwards means the
                // data manager ends up started after any change, even if it was stopped before
                // this call.
                var dataManager = CoreManager.VisionDataManager;
                if (dataManager != null && dataManager.Started)
                {
                    dataManager.Stop(false);
                }
            }

            // Passes only interfaces that are already in the project but currently disconnected.
            CoreManager.DataInterfaceFacade.ReconnectDataInterfacesIfNeeded(dataInterfacesToDisconnect);

            // connect the new data interfaces and remove the unused ones
            CoreManager.AddRemoveDataInterfaces(dataInterfacesToConnect, dataInterfacesToRemoveFromProject);

            // restart the data manager if needed
            {
                var dataManager = CoreManager.VisionDataManager;
                if (dataManager != null && !dataManager.Started)
                {
                    dataManager.Start();
                }
            }
        }

        /// <summary>
        /// Static and independent of any instance. Interfaces that are null or have an empty
        /// location are skipped; otherwise an entry built from location, display name, type and
        /// identifier is touched in the shared history.
        /// </summary>
        public static void SaveServerUsage(IDataInterface dataInterface)
        {
            if (!string.IsNullOrEmpty(dataInterface?.Location))
            {
                var dataSourceEntry = new DataSourceEntry
                {
                    Location = dataInterface.Location,
                    Name = dataInterface.DisplayName,
                    Type = dataInterface.Type.ToString(),
                    DataInterfaceIdentifier = dataInterface.Identifier
                };

                ClientAccessHistory.Instance.TouchDataSourceEntry(dataSourceEntry);
            }
        }

        public void CloseProject()
        {
            // A failure to stop the data manager is logged and swallowed so the rest of the
            // teardown still runs.
            try
            {
                if (CoreManager?.VisionDataManager != null && CoreManager.VisionDataManager.Started)
                {
                    // stop the data manager if any
                    CoreManager.VisionDataManager.Stop(false);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not stop data manager");
            }

            try
            {
                // ISynchronizeInvoke.Invoke blocks until each clear has run on the UI thread, so
                // the three clears finish before the project manager is closed.
                if (_uiThreadInvoker.InvokeRequired)
                {
                    _uiThreadInvoker.Invoke(new Action(() => ProjectExplorerControlViewModel.HandleClear()), null);
                    _uiThreadInvoker.Invoke(new Action(() => TreeHardwareControlViewModel.HandleClear()), null);
                    _uiThreadInvoker.Invoke(new Action(() => TreeMachineryControlViewModel.HandleClear()), null);
                }
                else
                {
                    ProjectExplorerControlViewModel.HandleClear();
                    TreeHardwareControlViewModel.HandleClear();
                    TreeMachineryControlViewModel.HandleClear();
                }
                ProjectManager?.Close();
                ProjectManager?.Dispose();
                ProjectManager = null;

                // Only the active layout view model is disposed; the others are dropped from the
                // dictionary without disposal. Assigning null through the setter finds no matching
                // layout and leaves the project's active layout untouched.
                ActiveDocumentLayoutViewModel?.Dispose();
                ActiveDocumentLayoutViewModel = null;

                // Clearing the history is needed because InitializeDocumentLayoutViewModels uses
                // Dictionary.Add, which throws on an Id already present when the next project is
                // registered.
                ActiveSeriesDocumentModelsHistory.Clear();
                CurrentDocumentManagerId = Guid.Empty;
                DocumentLayoutViewModels?.Clear();

                CoreManager?.CloseProject();
            }
            catch (NullReferenceException ex)
            {
                _logger.Warning(ex, "Error closing the project");
            }
        }

        /// <summary>
        /// Requires a project with an active layout model. The name is derived from the document
        /// type's name and the names already in that layout, under the naming lock. Series
        /// documents inherit the active configuration view and the core manager's
        /// analysis-parameter support before the document is added to the layout.
        /// </summary>
        public DocumentModel CreateDocument(IDocumentType documentType)
        {
            lock (_namingLock)
            {
                var activeDocumentsLayoutModel = CoreManager.Project.ActiveDocumentsLayoutModel;

                var newDocumentModelName = NamingHelper.GetNewName(documentType.Name, activeDocumentsLayoutModel.DocumentModels.Select(d => d.Name));
                var documentModel = documentType.CreateInstance(newDocumentModelName);

                if (documentModel is SeriesDocumentModel seriesDocumentModel)
                {
                    seriesDocumentModel.HierarchicalNameManager.ConfigurationView = ActiveConfigurationView;
                    seriesDocumentModel.SupportsAnalysisParameters = CoreManager.AnalysisParametersSupported;
                }

                TimeRangeViewModel.ConfigurationView = ActiveConfigurationView;
                activeDocumentsLayoutModel.AddDocumentModel(documentModel);
                return documentModel;
            }
        }

        #region core manager events handling

        /// <summary>
        /// Goes through the ActiveConfigurationView setter, so an unchanged view causes no update.
        /// </summary>
        public void HandleActiveConfigurationTreeControlChanged(ConfigurationView configView)
        {
            ActiveConfigurationView = configView;
        }

        /// <summary>
        /// Runs from OnBeforeProjectClosed while the project still exists, so its events and time
        /// range model can still be detached. The time range model is cleared from the view model
        /// first.
        /// </summary>
        private void UnregisterCoreProject()
        {
            if (CoreManager?.Project == null)
            {
                return;
            }

            // remove time range model
            TimeRangeViewModel.TimeRangeModel = null;

            CoreManager.Project.ActiveDocumentsLayoutModelChanged -= OnProjectActiveDocumentsLayoutModelChanged;
            CoreManager.Project.DocumentsLayoutModelAdded -= OnProjectDocumentLayoutModelAdded;
            UnregisterTimeRangeModel();
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneChanged;
            ProjectExplorerControlViewModel.SetCoreProject(null, null);
        }

        /// <summary>
        /// The mode-change handler clears the data manager's data, so switching modes discards
        /// loaded data.
        /// </summary>
        private void RegisterTimeRangeModel()
        {
            if (CoreManager?.Project?.TimeRangeModel != null)
            {
                CoreManager.Project.TimeRangeModel.TimeRangeModeChanged += OnTimeRangeModelTimeRangeModeChanged;
            }
        }

        private void UnregisterTimeRangeModel()
        {
            if (CoreManager?.Project?.TimeRangeModel != null)
            {
                CoreManager.Project.TimeRangeModel.TimeRangeModeChanged -= OnTimeRangeModelTimeRangeModeChanged;
            }
        }

        /// <summary>
        /// Builds one view model per layout model, hooks its removal events and gives it an empty
        /// history list. Dictionary.Add throws if a history entry for the Id already exists, which
        /// CloseProject prevents by clearing the history. The active layout's view model is then
        /// looked up by the project's active layout Id, which was added in the loop.
        /// </summary>
        private void InitializeDocumentLayoutViewModels()
        {
            if (CoreManager?.Project == null)
            {
                return;
            }

            foreach (var coreManagerDocumentsLayoutModel in CoreManager.Project.DocumentsLayoutModels)
            {
                var viewModel = new DocumentLayoutViewModel(CoreManager.PlotDataManager, coreManagerDocumentsLayoutModel, CoreManager);
                viewModel.DocumentViewModelRemoved += OnDocumentViewModelRemoved;
                viewModel.AllDocumentViewModelsRemoved += OnAllDocumentViewModelsRemoved;
                DocumentLayoutViewModels[viewModel.Id] = viewModel;
                ActiveSeriesDocumentModelsHistory.Add(viewModel.Id, new List<SeriesDocumentModel>());
            }

            if (CoreManager.Project.ActiveDocumentsLayoutModel != null)
            {
                CurrentDocumentManagerId = CoreManager.Project.ActiveDocumentsLayoutModel.Id;
                ActiveDocumentLayoutViewModel = DocumentLayoutViewModels[CoreManager.Project.ActiveDocumentsLayoutModel.Id];
            }

            DocumentLayoutsViewModelsInitialized?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forces LiveData only when the data manager exists, is connected and cannot load
        /// historical data; in every other case the mode stays as it was.
        /// </summary>
        private void SetSelectedTimeRangeMode()
        {
            if (TimeRangeViewModel.TimeRangeModel == null)
            {
                return;
            }

            if (TimeRangeViewModel.DataManager != null && TimeRangeViewModel.DataManager.IsConnected)
            {
                if (!TimeRangeViewModel.DataManager.CanLoadHistoricalData)
                {
                    TimeRangeViewModel.TimeRangeMode = TimeRangeMode.LiveData;
                }
            }

            TimeRangeModeInitialized?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves the activated series document model to the end of its layout's list. With [A, B,
        /// C], activating A gives [B, C, A]; a model not yet listed is simply appended. Documents
        /// that are not series documents leave the list unchanged.
        /// </summary>
        public void UpdateActiveSeriesDocumentModelHistory(IDocumentViewModel activeDocumentViewModel)
        {
            SeriesDocumentModelsChanging?.Invoke(this, EventArgs.Empty);

            if (ActiveSeriesDocumentModelsHistory.TryGetValue(_activeDocumentLayoutViewModel.Id, out var seriesDocumentModels)
                && activeDocumentViewModel is SeriesDocumentViewModel seriesDocumentViewModel)
            {
                // move the active series document model to the end of the history
                seriesDocumentModels.Remove(seriesDocumentViewModel.SeriesDocumentModel);
                seriesDocumentModels.Add(seriesDocumentViewModel.SeriesDocumentModel);
            }

            SeriesDocumentModelsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// These subscriptions must stay the exact mirror of UnregisterCoreManagerEvents, or
        /// Dispose would leave handlers attached to the core manager.
        /// </summary>
        private void RegisterCoreManagerEvents()
        {
            CoreManager.ActiveConfigurationChanged += OnActiveConfigurationChanged;
            CoreManager.ProjectCreated += OnProjectCreated;
            CoreManager.ProjectClosed += OnProjectClosed;
            CoreManager.BeforeProjectClosed += OnBeforeProjectClosed;
            CoreManager.ProjectOpened += OnProjectOpened;
            CoreManager.DisplayedServerNameChanged += OnProjectDisplayedServerNameChanged;
            CoreManager.DataInterfacesRequireUpdate += OnCoreManagerDataInterfacesRequireUpdate;
            CoreManager.ConnectionsChanged += OnCoreManagerConnectionsChanged;
        }

        private void UnregisterCoreManagerEvents()
        {
            CoreManager.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
            CoreManager.ProjectCreated -= OnProjectCreated;
            CoreManager.ProjectClosed -= OnProjectClosed;
            CoreManager.BeforeProjectClosed -= OnBeforeProjectClosed;
            CoreManager.ProjectOpened -= OnProjectOpened;
            CoreManager.DisplayedServerNameChanged -= OnProjectDisplayedServerNameChanged;
            CoreManager.DataInterfacesRequireUpdate -= OnCoreManagerDataInterfacesRequireUpdate;
            CoreManager.ConnectionsChanged -= OnCoreManagerConnectionsChanged;
        }

        /// <summary>
        /// Mirrored by UnregisterDataManagerEvents; both acquisition start and stop go to one
        /// handler, so subscribers cannot tell which occurred from this event alone.
        /// </summary>
        private void RegisterDataManagerEvents()
        {
            CoreManager.VisionDataManager.DataAcquisitionStarted += OnDataManagerDataAcquisitionStartedStopped;
            CoreManager.VisionDataManager.DataAcquisitionStopped += OnDataManagerDataAcquisitionStartedStopped;
            CoreManager.VisionDataManager.BeginLoadingItems += OnDataManagerBeginLoadingItems;
            CoreManager.VisionDataManager.LoadItemsFinished += OnDataManagerLoadItemsFinished;
            CoreManager.VisionDataManager.LoadDataItemsFinished += OnDataManagerLoadDataItemsFinished;
        }

        private void UnregisterDataManagerEvents()
        {
            CoreManager.VisionDataManager.DataAcquisitionStarted -= OnDataManagerDataAcquisitionStartedStopped;
            CoreManager.VisionDataManager.DataAcquisitionStopped -= OnDataManagerDataAcquisitionStartedStopped;
            CoreManager.VisionDataManager.BeginLoadingItems -= OnDataManagerBeginLoadingItems;
            CoreManager.VisionDataManager.LoadItemsFinished -= OnDataManagerLoadItemsFinished;
            CoreManager.VisionDataManager.LoadDataItemsFinished -= OnDataManagerLoadDataItemsFinished;
        }

        /// <summary>
        /// Empties the layout's history but keeps its key, so later lookups for that layout still
        /// succeed and simply find no plot.
        /// </summary>
        private void OnAllDocumentViewModelsRemoved(IDocumentLayoutViewModel sender, EventArgs args)
        {
            if (ActiveSeriesDocumentModelsHistory.TryGetValue(sender.Id, out var seriesDocumentModels))
            {
                seriesDocumentModels.Clear();
            }
        }

        /// <summary>
        /// Removes the model from the history; if it is not present, List.Remove does nothing.
        /// </summary>
        private void OnDocumentViewModelRemoved(IDocumentLayoutViewModel sender, DocumentViewModelEventArgs args)
        {
            if (args.DocumentViewModel is SeriesDocumentViewModel seriesDocumentViewModel
                && seriesDocumentViewModel.Model is SeriesDocumentModel seriesDocumentModel
                && ActiveSeriesDocumentModelsHistory.TryGetValue(sender.Id, out var seriesDocumentModels))
            {
                seriesDocumentModels.Remove(seriesDocumentModel);
            }
        }

        /// <summary>
        /// Maps the project's new active layout model to its view model by Id; the indexer throws
        /// if no view model was built for that Id.
        /// </summary>
        private void OnProjectActiveDocumentsLayoutModelChanged(CoreProject sender, EventArgs args)
        {
            ActiveDocumentLayoutViewModel = CoreManager.Project?.ActiveDocumentsLayoutModel == null
                ? null
                : _documentLayoutViewModels[CoreManager.Project.ActiveDocumentsLayoutModel.Id];
        }

        /// <summary>
        /// Does the same per-layout setup as InitializeDocumentLayoutViewModels. A layout Id
        /// already present in the history makes Add throw.
        /// </summary>
        private void OnProjectDocumentLayoutModelAdded(CoreProject sender, DocumentsLayoutModelAddedEventArgs args)
        {
            var documentsLayoutModel = args.DocumentsLayoutModel;
            var viewModel = new DocumentLayoutViewModel(CoreManager.PlotDataManager, documentsLayoutModel, CoreManager);
            viewModel.DocumentViewModelRemoved += OnDocumentViewModelRemoved;
            viewModel.AllDocumentViewModelsRemoved += OnAllDocumentViewModelsRemoved;
            _documentLayoutViewModels[viewModel.Id] = viewModel;
            ActiveSeriesDocumentModelsHistory.Add(viewModel.Id, new List<SeriesDocumentModel>());

            DocumentLayoutViewModelAdded?.Invoke(CoreManager.Project, new DocumentLayoutViewModelAddedEventArgs(viewModel));
        }

        private void OnProjectDocumentLayoutModelRemoved(CoreProject sender, DocumentsLayoutModelRemovedEventArgs args)
        {
            // If the layout was tracked, its handlers are detached and it is dropped. When it was
            // the current one, the first remaining layout model becomes the project's active
            // layout; if none remains, the active layout is left alone. The history entry is
            // removed and the event raised even for an untracked layout, in which case the args
            // carry null.
            IDocumentLayoutViewModel removedViewModel = null;
            var documentsLayoutModel = args.DocumentsLayoutModel;
            if (_documentLayoutViewModels.ContainsKey(documentsLayoutModel.Id))
            {
                removedViewModel = _documentLayoutViewModels[documentsLayoutModel.Id];
                removedViewModel.DocumentViewModelRemoved -= OnDocumentViewModelRemoved;
                removedViewModel.AllDocumentViewModelsRemoved -= OnAllDocumentViewModelsRemoved;
                _documentLayoutViewModels.Remove(documentsLayoutModel.Id);

                if (documentsLayoutModel.Id == CurrentDocumentManagerId)
                {
                    var activeDocumentsLayoutModel = CoreManager.Project.DocumentsLayoutModels.FirstOrDefault(dvm => dvm.Id != documentsLayoutModel.Id);
                    if (activeDocumentsLayoutModel != null)
                    {
                        CoreManager.Project.ActiveDocumentsLayoutModel = activeDocumentsLayoutModel;
                    }
                }
            }

            ActiveSeriesDocumentModelsHistory.Remove(documentsLayoutModel.Id);
            DocumentLayoutViewModelRemoved?.Invoke(CoreManager.Project, new DocumentLayoutViewModelRemovedEventArgs(removedViewModel as DocumentLayoutViewModel));
        }
        #endregion core manager events handling

        /// <summary>
        /// Updates the already selected series document models with the new input
        /// Or creates a new one if it doesn't exist
        /// </summary>
        /// <param name="entities">The entity that has been selected from the tree</param>
        /// <param name="replace">Tells if we remove the current series before adding the new ones or not</param>
        public void SetDataToActivePlot(IEnumerable<ILantariaEntity> entities, bool replace)
        {
            // Entities are first grouped by an existing compatible plot from the active layout's
            // history, without creating documents, and each group with a plot is added to it. The
            // grouping is a deferred query, so it is evaluated again by the Where, Any and First
            // calls below after those additions. GroupBy allows a null key, and all entities
            // without a plot fall into that single group, which is regrouped with creation
            // enabled.
            if (!entities.Any())
            {
                return;
            }

            var entitiesGroupedByPlotModel = entities.GroupBy(e => GetSeriesDocumentModelToUse(e, false));
            foreach (var group in entitiesGroupedByPlotModel.Where(e => e.Key != null))
            {
                AddEntitiesToActivePlot(group, replace);
            }

            var entitiesForANewPlot = entitiesGroupedByPlotModel.Where(e => e.Key == null);
            if (entitiesForANewPlot.Any())
            {
                foreach (var group in entitiesForANewPlot.First().ToList().GroupBy(e => GetSeriesDocumentModelToUse(e, true)))
                {
                    AddEntitiesToActivePlot(group, replace);
                }
            }
        }

        /// <summary>
        /// With replace set, every entity-identified series that has any id not among the selected
        /// configuration nodes' ids is removed before adding. For example, a series with ids {1, 2}
        /// and selected nodes {1} is removed because 2 is missing, while a series with ids {1}
        /// stays. Entities that are not configuration nodes contribute no ids.
        /// </summary>
        public void AddEntitiesToActivePlot(IGrouping<SeriesDocumentModel, ILantariaEntity> entitiesByPlotModel, bool replace)
        {
            var seriesToReplace = new List<ISeries>();
            if (replace)
            {
                // add the series whose ids are not among the entities to the replace list
                foreach (var serie in entitiesByPlotModel.Key.Series.Where(s => s.DataIdentifier is IEntitySeriesDataIdentifier))
                {
                    foreach (var id in ((IEntitySeriesDataIdentifier)serie.DataIdentifier).Ids)
                    {
                        if (!entitiesByPlotModel.OfType<IConfigurationNode>().Select(e => e.Id).Contains(id)
                            && !seriesToReplace.Contains(serie))
                        {
                            seriesToReplace.Add(serie);
                        }
                    }
                }
            }
            if (seriesToReplace.Any())
            {
                CoreManager.PlotDataManager.RemoveSeries(entitiesByPlotModel.Key, seriesToReplace);
            }
            // All entities in the group are added by identifier, whether or not they are
            // configuration nodes.
            CoreManager.PlotDataManager.AddEntities(entitiesByPlotModel.Select(e => e.Identifier), entitiesByPlotModel.Key);
        }

        /// <summary>
        /// Creates the series document model and the plot for the entities set that comes from the tree when clicking on the plot (advanced view channels, hardware tree etc....)
        /// </summary>
        /// <param name="entities"></param>
        public void CreateSeriesDocumentForEntities(IEnumerable<ILantariaEntity> entities)
        {
            // Entities are grouped by data type, and a group reuses a document created earlier in
            // this same call if that document supports the group's type; otherwise a new document
            // is created in the active layout. Entities are added only to documents that have a
            // series view in the active layout view model, which must be a DocumentLayoutViewModel
            // for the cast to succeed.
            if (entities == null || !entities.Any())
            {
                return;
            }

            var seriesDocumentsForEntities = new Dictionary<SeriesDocumentModel, List<ILantariaEntity>>();
            foreach (var group in entities.GroupBy(e => e.DataType))
            {
                var seriesDocument = seriesDocumentsForEntities.FirstOrDefault(m => m.Key.IsDataTypeSupported(group.Key)).Key;
                if (seriesDocument == null)
                {
                    seriesDocument = CreateSeriesDocumentModelForDataType(group.Key);
                    seriesDocumentsForEntities.Add(seriesDocument, []);
                }
                seriesDocumentsForEntities[seriesDocument].AddRange(group);
            }

            foreach (var (documentModel, groupedEntities) in seriesDocumentsForEntities)
            {
                // Verify that the document model exist in the active view model
                var active = ((DocumentLayoutViewModel)ActiveDocumentLayoutViewModel).DocumentViewModels.FirstOrDefault(x => x is SeriesDocumentViewModel sdvm && sdvm.SeriesDocumentModel == documentModel);
                if (active != null)
                {
                    try
                    {
                        CoreManager.PlotDataManager.AddEntities(groupedEntities.Select(e => e.Identifier), documentModel);
                    }
                    catch (LimitationException)
                    {
                        // On a LimitationException the document created for this group is removed
                        // from the layout before rethrowing. Documents handled earlier in the loop
                        // keep their entities.
                        CoreManager.Project.ActiveDocumentsLayoutModel.RemoveDocumentModel(documentModel);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// With createNewDocument false this returns null whenever no plot in the history fits,
        /// which is how SetDataToActivePlot tells the two cases apart.
        /// </summary>
        public SeriesDocumentModel GetSeriesDocumentModelToUse(ILantariaEntity entity, bool createNewDocument)
        {
            var seriesDocumentModel = GetSeriesDocumentModel(entity);
            if (seriesDocumentModel == null && createNewDocument)
            {
                seriesDocumentModel = CreateSeriesDocumentModelForDataType(entity.DataType);
            }
            return seriesDocumentModel;
        }

        /// <summary>
        /// Scans from the most recently activated model backwards and returns the first one whose
        /// document supports the entity's data type and whose plot data manager accepts the entity.
        /// Requires a non-null ActiveDocumentLayoutViewModel.
        /// </summary>
        private SeriesDocumentModel GetSeriesDocumentModel(ILantariaEntity entity)
        {
            SeriesDocumentModel seriesDocumentModelToUse = null;
            if (ActiveSeriesDocumentModelsHistory.TryGetValue(ActiveDocumentLayoutViewModel.Id, out var seriesDocumentModels))
            {
                for (var i = seriesDocumentModels.Count - 1; i > -1; i--)
                {
                    var seriesDocumentModel = seriesDocumentModels[i];
                    if (seriesDocumentModel.IsDataTypeSupported(entity.DataType) && PlotDataManager.IsDataSupported(seriesDocumentModel, entity))
                    {
                        seriesDocumentModelToUse = seriesDocumentModel;
                        break;
                    }
                }
            }

            return seriesDocumentModelToUse;
        }

        /// <summary>
        /// A NotSupportedException from the default-type lookup or from CreateDocument yields null.
        /// A document that is not a series document also yields null, even though CreateDocument
        /// has already added it to the active layout.
        /// </summary>
        public SeriesDocumentModel CreateSeriesDocumentModelForDataType(DataType dataType)
        {
            DocumentModel documentModel;
            try
            {
                // Get the document type that is default for the data type
                var documentType = DocumentTypeManager.GetDefaultDocumentType(dataType);
                documentModel = CreateDocument(documentType);
            }
            catch (NotSupportedException)
            {
                return null;
            }
            return documentModel as SeriesDocumentModel;
        }

        #region time range events

        /// <summary>
        /// Copies the process-wide time zone into the open project; changes while no project is
        /// open are ignored here.
        /// </summary>
        private void OnTimestampTimeZoneChanged(object sender, EventArgs args)
        {
            if (CoreManager.Project != null)
            {
                CoreManager.Project.TimestampTimeZone = TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone;
            }
        }

        #endregion time range events

        #region data manager events

        /// <summary>
        /// Any change of the time range mode clears the data manager's data.
        /// </summary>
        private void OnTimeRangeModelTimeRangeModeChanged(TimeRangeModel sender, EventArgs args)
        {
            CoreManager.VisionDataManager.ClearData(false);
        }

        private void OnDataManagerDataAcquisitionStartedStopped(DataManager sender, EventArgs args)
        {
            VisionDataManagerDataAcquisitionStartedStopped?.Invoke(sender, args);
        }

        private void OnDataManagerLoadItemsFinished(DataManager sender, EventArgs args)
        {
            VisionDataManagerLoadItemsFinished?.Invoke(sender, args);
        }

        private void OnDataManagerLoadDataItemsFinished(DataManager sender, LoadDataItemsFinishedEventArgs args)
        {
            VisionDataManagerLoadDataItemsFinished?.Invoke(sender, args);
        }

        private void OnDataManagerBeginLoadingItems(DataManager sender, EventArgs args)
        {
            VisionDataManagerBeginLoadingItems?.Invoke(sender, args);
        }

        #endregion data manager events

        #region core manager events

        private void OnCoreManagerConnectionsChanged(IDataHandlingDataProvider sender, EventArgs args)
        {
            CoreManagerConnectionsChanged?.Invoke(sender, args);
        }

        private void OnCoreManagerDataInterfacesRequireUpdate(ICoreProjectManager sender, DataInterfacesUpdateEventArgs args)
        {
            CoreManagerDataInterfacesRequireUpdate?.Invoke(sender, args);
        }

        private void OnProjectDisplayedServerNameChanged(VisionCoreManager sender, EventArgs args)
        {
            CoreManagerDisplayedServerNameChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Registration happens before the view is reset to Hardware and before subscribers are
        /// notified, so they see a fully wired project. OnProjectCreated notifies first and
        /// registers afterwards, and it does not reset the view.
        /// </summary>
        private void OnProjectOpened(VisionCoreManager sender, EventArgs args)
        {
            RegisterCoreProjectViewModel();
            ActiveConfigurationView = ConfigurationView.Hardware;
            CoreManagerProjectOpened?.Invoke(sender, args);
        }

        /// <summary>
        /// Subscribers are notified while the project's wiring is still attached;
        /// UnregisterCoreProject then detaches it.
        /// </summary>
        private void OnBeforeProjectClosed(ICoreProjectManager sender, EventArgs args)
        {
            CoreManagerBeforeProjectClosed?.Invoke(sender, args);
            UnregisterCoreProject();
        }

        /// <summary>
        /// Subscribers are notified before the tree models are cleared.
        /// </summary>
        private void OnProjectClosed(ICoreProjectManager sender, EventArgs args)
        {
            CoreManagerProjectClosed?.Invoke(sender, args);

            TreeMachineryControlViewModel.SetModel(null);
            TreeHardwareControlViewModel.SetModel(null);
        }

        private void OnProjectCreated(VisionCoreManager sender, EventArgs args)
        {
            CoreManagerProjectCreated?.Invoke(sender, args);
            RegisterCoreProjectViewModel();
        }

        private void OnActiveConfigurationChanged(ICoreProjectManager sender, ActiveConfigurationChangedEventArgs args)
        {
            CoreManagerActiveConfigurationChanged?.Invoke(sender, args);
        }

        private void OnChannelIdentificationSettingsChanged(object sender, EventArgs eventArgs)
        {
            // Applies the current global display mode to every series document view in every
            // layout view model of concrete type DocumentLayoutViewModel.
            DocumentLayoutViewModels.Values
                .OfType<DocumentLayoutViewModel>()
                .ForEach(dlvm => dlvm.DocumentViewModels.OfType<SeriesDocumentViewModel>().ForEach
            (sdvm => sdvm.ChannelIdentificationDisplayModeDefinition = ChannelIdentificationSettings.Instance.ChannelIdentificationDisplayMode));
        }

        #endregion core manager events
    }
}
