namespace ch.AlraBex.Lantaria.Client.Mimic.Core;

using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Mimic.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.TimeDisplay;

/// <summary>
/// Provides a class to manage the core client of Mimic.
/// </summary>
/// <remarks>
/// This is a singleton class. Dispose this object to properly release all resources.
/// </remarks>
public class MimicCoreManager : CoreManagerBase<CoreProject>, IPlotApplication
{
    #region Event

    /// <summary>
    /// Occurs when a configuration of any kind has been opened.
    /// </summary>
    public event EventHandler<MimicCoreManager, EventArgs>? ConfigurationOpened;
    /// <summary>
    /// Occurs when a new project has been created.
    /// </summary>
    public event EventHandler<MimicCoreManager, EventArgs>? ProjectCreated;
    /// <summary>
    /// Occurs when a project has been opened.
    /// </summary>
    public event EventHandler<MimicCoreManager, EventArgs>? ProjectOpened;

    #endregion

    #region Private Fields

    /// <summary>
    /// Package name recorded for project files in PackageInformation.
    /// </summary>
    private const string COREPROJECT_PACKAGE_NAME = "CoreProject";
    private static readonly Lantaria.Logger _logger = LoggerProvider.GetLogger(nameof(MimicCoreManager));
    /// <summary>
    /// Static and filled by the private constructor; it holds exactly one entry because it is
    /// cleared before each fill.
    /// </summary>
    private static readonly List<PackageInformation> m_packageInformation = new ();

    #endregion

    #region Properties

    /// <inheritdoc />
    protected override DataManager DataManager => MimicDataManager;

    /// <inheritdoc />
    public override IEnumerable<PackageInformation> PackageInformation => m_packageInformation;

    /// <summary>
    /// Gets the <see cref="MimicCoreManager"/> singleton.
    /// </summary>
    public static MimicCoreManager Instance { get; } = new ();

    /// <summary>
    /// Gets the data manager used in plot.
    /// </summary>
    public PlotDataManager PlotDataManager { get; }

    /// <summary>
    /// Gets the data manager for mimic.
    /// </summary>
    public MimicDataManager MimicDataManager { get; }

    /// <summary>
    /// Gets the application data manager.
    /// </summary>
    public AnalysisParameterManager AnalysisParameterManager { get; }

    /// <summary>
    /// Gets the Mimic configuration time ranges.
    /// </summary>
    public IEnumerable<Common.Configuration.Range.TimeRange> TimeRanges => null!;

    #endregion

    #region Initialization and Cleanup

    /// <summary>
    /// The order matters: PlotDataManager needs both MimicDataManager and AnalysisParameterManager
    /// to exist first.
    /// </summary>
    private MimicCoreManager()
    {
        MimicDataManager = new (this);
        AnalysisParameterManager = new (AnalysisParametersProvider);
        PlotDataManager = new (this, MimicDataManager, AnalysisParameterManager);

        // Every standard document type must be registered before a project is created or opened.
        foreach (var documentType in StandardDocumentTypeProvider.AllDocumentTypes)
        {
            DocumentTypeManager.RegisterDocumentType(documentType);
        }

        InitializePackageInformation();
    }

    #endregion

    #region Overridden Methods

    /// <inheritdoc />
    public override void CreateNewProject()
    {
        // The project takes the manager's current data interfaces before the base creation runs.
        Project = new () { DataInterfaces = DataInterfaces };
        base.CreateNewProject();

        // Throws and closes the project if no active configuration is available.
        Initialize();
    }

    /// <inheritdoc />
    public override void CreateNewProject(string projectName)
    {
        Project = new CoreProject(projectName)
        {
            DataInterfaces = DataInterfaces
        };
        base.CreateNewProject();

        Initialize();
    }

    /// <summary>
    /// Creates a new project from a stream.
    /// </summary>
    /// <param name="stream"> The stream. </param>
    /// <returns> The new project. </returns>
    public static CoreProject CreateNewProjectFromStream(Stream stream)
    {
        var project = new CoreProject();
        // An empty string is passed as the file name argument.
        project.Deserialize(stream, string.Empty);
        return project;
    }
    
    /// <inheritdoc />
    /// <exception cref="ArgumentException"> If the data interfaces in the project cannot be opened. </exception>
    /// <exception cref="ApplicationException"> If the opened configuration has no active configuration. </exception>
    public override void OpenProject(Stream stream, string projectFileName)
    {
        try
        {
            var openedProject = CreateNewProjectFromStream(stream);

            // Adds the project's data interfaces and removes none; an ArgumentException here
            // clears Project without disposing it.
            AddRemoveDataInterfaces(openedProject.DataInterfaces, Enumerable.Empty<IDataInterface>());

            Project = openedProject;
            
            // The base creation step is reused after an open so that the project is set up the
            // same way as a new one.
            base.CreateNewProject();

            // Without an active configuration the project is closed, and the error says whether
            // any configuration exists at all.
            ActiveConfiguration = DataInterfaceActiveConfigurationLoader.Invoke();
            if (ActiveConfiguration == null)
            {
                CloseProject();

                if (!((ICoreProjectManager)this).Configurations.Any())
                {
                    throw new ApplicationException(
                        Lantaria.Client.Mimic.Properties.Resources
                            .NoConfiguration);
                }
                else
                {
                    throw new ApplicationException(
                        Lantaria.Client.Mimic.Properties.Resources
                            .NoActiveConfigurationInDataInterfaceWhenOpenProject);
                }
            }

            HandleActiveConfigurationOpened();

            NotifyProjectOpened();
        }
        catch (ArgumentException)
        {
            // Project is assigned after this call, so at this point it is still the previous
            // project and is only released, not disposed.
            Project = null;

            throw;
        }
        catch (Exception e)
        {
            // Any other failure disposes the project that was already assigned, then logs the
            // error and rethrows.
            Project?.Dispose();
            Project = null;

            _logger.Error(e, "Cannot open the project.");
            throw;
        }
    }

    /// <inheritdoc />
    public override void Dispose()
    {
        try
        {
            // A failure in either dispose is logged and does not stop base.Dispose.
            MimicDataManager?.Dispose();
            AnalysisParameterManager?.Dispose();
        }
        catch (Exception e)
        {
            _logger.Error(e, "Cannot dispose core client properly");
        }

        base.Dispose();
    }

    /// <inheritdoc />
    protected override void HandleConnectionsChanged()
    {
    }

    /// <inheritdoc />
    protected override void HandleActiveConfigurationChanged()
    {
        SetActiveConfiguration();
    }

    /// <inheritdoc />
    protected override void HandleProjectAdded()
    {
    }

    /// <inheritdoc />
    protected override void HandleProjectRemoved()
    {
    }

    /// <inheritdoc />
    protected override void HandleProjectSaving()
    {
    }

    /// <inheritdoc />
    protected override void HandleProjectClosing()
    {
    }

    #endregion

    #region Private methods

    private void Initialize()
    {
        // The same load-or-close rule as OpenProject, with a different message for new projects.
        ActiveConfiguration = DataInterfaceActiveConfigurationLoader.Invoke();
        if (ActiveConfiguration == null)
        {
            CloseProject();
            throw new ApplicationException(
                Lantaria.Client.Mimic.Properties.Resources
                    .NoActiveConfigurationInDataInterfaceWhenNewProject);
        }

        HandleActiveConfigurationOpened();

        // If the underlying project only contains one timezone, use simply 
        // TimestampTimeZone.SiteTime otherwise use TimestampTimeZone.UtcTime. 
        TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone =
            TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos.Count() == 1
                ? TimestampTimeZone.SiteTime
                : TimestampTimeZone.UtcTime;

        // Subscribers are notified only after the configuration and the time zone have been
        // applied.
        NotifyProjectCreated();
    }


    private static void InitializePackageInformation()
    {
        m_packageInformation.Clear();

        var coreProjectPackage = new PackageInformation(
            COREPROJECT_PACKAGE_NAME,
            CoreProject.ProjectFileVersion,
            CoreProject.FileVersionConverters);

        m_packageInformation.Add(coreProjectPackage);
    }

    private void HandleActiveConfigurationOpened()
    {
        if (ConfigurationOpened != null)
        {
            // Raised before the data managers switch, so handlers still see the data managers in
            // their earlier state.
            ConfigurationOpened(this, EventArgs.Empty);
        }

        SetActiveConfiguration();
    }

    private void SetActiveConfiguration()
    {
        if (ActiveConfiguration == null)
        {
            throw new InvalidOperationException(
                $"A configuration root node should be present when argument {nameof(ActiveConfiguration)} is set.");
        }

        // A running data manager is stopped while its configuration changes and restarted
        // afterwards; a stopped one stays stopped.
        var dataManagerStarted = MimicDataManager.Started;
        if (dataManagerStarted)
        {
            MimicDataManager.Stop(false);
        }

        MimicDataManager.UpdateToActiveConfiguration(ActiveConfiguration);
        PlotDataManager.UpdateToActiveConfiguration(ActiveConfiguration);

        // Update all configuration tree models
        foreach (var model in Project.ConfigurationTreeModels)
        {
            model.ConfigurationRootNode = ActiveConfiguration;
        }

        if (dataManagerStarted)
        {
            MimicDataManager.Start();
        }
    }

    private void NotifyProjectCreated()
    {
        if (ProjectCreated != null)
        {
            ProjectCreated(this, EventArgs.Empty);
        }
    }

    private void NotifyProjectOpened()
    {
        if (ProjectOpened != null)
        {
            ProjectOpened(this, EventArgs.Empty);
        }
    }

    #endregion
}
