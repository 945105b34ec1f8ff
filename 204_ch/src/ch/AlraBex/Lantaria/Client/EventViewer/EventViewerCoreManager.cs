/*
 * Runs the event viewer's single core manager, which owns the current EventViewerCoreProject, its
 * EventListController and an EventViewerDataManager built in the private constructor. Creating and
 * opening a project follow the same sequence: assign Project, run the base project setup, load the
 * active configuration from the data interfaces, and build the event list controller from the
 * project's definition. Then ConfigurationOpened is raised, the configuration is pushed into the
 * data manager and controller, ProjectCreated or ProjectOpened is raised, and data loading starts.
 * A missing active configuration closes the project and throws. Acknowledgment user names flow
 * back from the controller into the project through its events.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.EventViewer.DataHandling;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;
using ch.AlraBex.Lantaria.Client.Documents.EventList;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.TimeDisplay;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    public class EventViewerCoreManager : CoreManagerBase<EventViewerCoreProject>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger( "Lantaria_EventViewer.Core" );

        /// <summary>
        /// Package name registered with the current project file version and its converters in
        /// InitializePackageInformation.
        /// </summary>
        private const string COREPROJECT_PACKAGE_NAME = "CoreProject";

        #region events

        public event EventHandler<EventViewerCoreManager, EventArgs> ConfigurationOpened;

        public event EventHandler<EventViewerCoreManager, EventArgs> ProjectCreated;

        public event EventHandler<EventViewerCoreManager, EventArgs> ProjectOpened;

        #endregion


        #region fields

        private readonly List<PackageInformation> m_packageInformation = new List<PackageInformation>();

        #endregion


        #region methods

        #region public

        /// <summary>
        /// The new project takes the manager's current DataInterfaces; Initialize then needs one of
        /// them to yield an active configuration or it throws.
        /// </summary>
        public override void CreateNewProject()
        {
            Project = new EventViewerCoreProject()
            {
                DataInterfaces = DataInterfaces
            };

            base.CreateNewProject();

            Initialize();
        }

        public override void CreateNewProject(string projectName)
        {
            Project = new EventViewerCoreProject()
            {
                Name = projectName,
                DataInterfaces = DataInterfaces
            };

            base.CreateNewProject();

            Initialize();
        }

        [SuppressMessage( "Design", "CA1031:Do not catch general exception types",
            Justification = "Generic exceptions may occur so we add them to the application log so the user gets a context (ex: error while deserializing project is reported as an alarm)" )]
        public override void OpenProject( Stream stream, string projectFileName )
        {
            try
            {
                // Open the new project from the XML definition
                var newProject = new EventViewerCoreProject();
                // Deserialization runs on a separate instance, and Project is replaced only after
                // it succeeds.
                newProject.Deserialize( stream, projectFileName );

                // Sets project's data interfaces as the active ones
                AddRemoveDataInterfaces( newProject.DataInterfaces, Enumerable.Empty<IDataInterface>() );
                Project = newProject;

                base.CreateNewProject();

                // Resolved from the data interfaces just made active from the project file, which
                // were added with none removed.
                ActiveConfiguration = DataInterfaceActiveConfigurationLoader();

                if( ActiveConfiguration == null )
                {
                    CloseProject();

                    // Two failures are told apart: no configuration at all gives NoConfiguration,
                    // while configurations without an active one give the other message.
                    if( !((ICoreProjectManager)this).Configurations.Any() )
                    {
                        throw new ApplicationException( Properties.Resources.NoConfiguration );
                    }

                    throw new ApplicationException( Properties.Resources.NoActiveConfigurationInDataInterfaceWhenOpenProject );
                }

                CreateEventListController( Project.EventListDefinition );

                HandleActiveConfigurationOpened();

                NotifyProjectOpened();

                // Unlike a new project, an opened one starts loading only when the data sources'
                // state is anything other than NotConnected; otherwise the data manager stays
                // stopped.
                if( DataSources.ConnectionState != DataSourcesConnectionState.NotConnected )
                {
                    //We should have at least one data interface ready
                    EventViewerDataManager.Start();
                }
            }
            catch( LicenseException ex )
            {
                // No additional message should be logged in case of licensing issues
                _logger.Error( ex );
                // Licensing failures are rethrown without disposing or clearing Project.
                throw;
            }
            catch (Exception ex)
            {
                // Because Project is replaced only after Deserialize succeeds, this disposes
                // whichever project is current when the failure happens, and the manager is left
                // without one.
                if (Project != null)
                {
                    Project.Dispose();
                }
                Project = null;
                _logger.Error(ex, "Error opening project");
                throw;
            }
        }

        #endregion

        #region protected

        /// <summary>
        /// Reapplies the new active configuration; SetActiveConfiguration throws if it is null.
        /// </summary>
        protected override void HandleActiveConfigurationChanged()
        {
            SetActiveConfiguration();
        }

        protected override void HandleProjectAdded()
        {
        }

        protected override void HandleProjectRemoved()
        {
        }

        protected override void HandleProjectSaving()
        {
        }

        protected override void HandleProjectClosing()
        {
            // Disposes the controller built for the closing project so the next create or open
            // builds a fresh one.
            if( EventListController != null )
            {
                EventListController.Dispose();
                EventListController = null;
            }
        }

        protected override void HandleConnectionsChanged()
        {
        }

        #endregion

        #region private


        /// <summary>
        /// Registers the single CoreProject package with the project's file version 2.0 and its
        /// converter list, which lets older project files be upgraded on open.
        /// </summary>
        private void InitializePackageInformation()
        {
            m_packageInformation.Clear();
            m_packageInformation.Add(
                new PackageInformation(
                    COREPROJECT_PACKAGE_NAME,
                    EventViewerCoreProject.ProjectFileVersion,
                    EventViewerCoreProject.FileVersionConverters ) );
        }

        /// <summary>
        /// Shared tail of both CreateNewProject overloads; it must run after Project and the base
        /// setup are in place because it reads Project.EventListDefinition.
        /// </summary>
        [SuppressMessage( "Maintainability", "CA1506:Avoid excessive class coupling",
            Justification ="Normal external call graph dependency" )]
        private void Initialize()
        {
            ActiveConfiguration = DataInterfaceActiveConfigurationLoader();

            if( ActiveConfiguration == null )
            {
                CloseProject();
                throw new ApplicationException( Properties.Resources.NoActiveConfigurationInDataInterfaceWhenNewProject );
            }

            CreateEventListController( Project.EventListDefinition );

            HandleActiveConfigurationOpened();
            // Site time is used only when exactly one site time zone is available: one zone gives
            // SiteTime, while zero or two give LocalComputerTime.
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone = TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos.Count() == 1 ? TimestampTimeZone.SiteTime : TimestampTimeZone.LocalComputerTime;

            NotifyProjectCreated();

            // A new project starts data loading without the connection check OpenProject makes.
            EventViewerDataManager.Start();
        }

        #endregion


        #region utils

        private void CreateEventListController( EventListDefinition eventListDefinition )
        {
            // The controller is seeded with the project's current and stored acknowledgment user
            // names before the handlers are attached, so these initial assignments do not reach
            // the handlers.
            EventListController = new EventListController( this, eventListDefinition )
            {
                CurrentAcknowledgmentUserName = Project.CurrentAcknowledgmentUserName,
                AcknowledgmentUserNames = Project.AcknowledgmentUserNames
            };
            RegisterEventListControllerEvents();
        }

        private void RegisterEventListControllerEvents()
        {
            EventListController.CurrentAcknowledgmentUserNameChanged += OnEventListControllerCurrentAcknowledgmentUserNameChanged;
            EventListController.AcknowledgmentDone += OnEventListControllerAcknowledgmentDone;
        }

        /// <summary>
        /// The data manager is stopped around the switch only if it was running, and restarted
        /// afterwards, so no loading runs while it and the controller are updated.
        /// EventListController must already exist.
        /// </summary>
        private void SetActiveConfiguration()
        {
            if (ActiveConfiguration == null)
            {
                throw new InvalidOperationException("ActiveConfiguration is null.");
            }

            var dataManagerStarted = EventViewerDataManager.Started;

            if (dataManagerStarted)
            {
                EventViewerDataManager.Stop(false);
            }

            EventViewerDataManager.UpdateToActiveConfiguration(ActiveConfiguration);
            EventListController.HandleConfigurationChanged();

            if (dataManagerStarted)
            {
                EventViewerDataManager.Start();
            }
        }

        private void HandleActiveConfigurationOpened()
        {
            // ConfigurationOpened is raised before the configuration is applied, so listeners run
            // before the data manager and controller see it.
            NotifyConfigurationOpened();
            SetActiveConfiguration();
        }

        private void NotifyProjectCreated()
        {
            ProjectCreated?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyProjectOpened()
        {
            ProjectOpened?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyConfigurationOpened()
        {
            ConfigurationOpened?.Invoke(this, EventArgs.Empty);
        }

        private void OnEventListControllerAcknowledgmentDone(EventListController sender, AcknowledgmentDoneEvent args)
        {
            // Records each acknowledging user at the front of the project's name list; nothing
            // happens when no project is open.
            Project?.InsertAcknowledgmentUserName(args.Username);
        }

        private void OnEventListControllerCurrentAcknowledgmentUserNameChanged(EventListController sender, EventArgs args)
        {
            if (Project != null)
            {
                Project.CurrentAcknowledgmentUserName = sender.CurrentAcknowledgmentUserName;
            }
        }
        #endregion

        #endregion


        #region properties
        protected override DataManager DataManager => EventViewerDataManager;

        /// <summary>
        /// Created on first access; the constructor is private, so this is the only way to obtain
        /// the manager.
        /// </summary>
        public static EventViewerCoreManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new EventViewerCoreManager();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Created once in the constructor and kept across projects.
        /// </summary>
        public EventViewerDataManager EventViewerDataManager { get; }

        public EventListController EventListController { get; private set; }

        public override IEnumerable<PackageInformation> PackageInformation => m_packageInformation;

        private static EventViewerCoreManager m_instance;

        #endregion

        private EventViewerCoreManager()
        {
            EventViewerDataManager = new EventViewerDataManager( this );
            InitializePackageInformation();
        }
    }
}
