using System.IO;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public class CoreManager : CoreManagerBase<ScopeCoreProject>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.Scope.Core");

        private const string COREPROJECT_PACKAGE_NAME = "CoreProject";

        private static CoreManager m_instance;

        private readonly List<PackageInformation> m_packageInformation = new List<PackageInformation>();

        private ConfigurationTreeNode m_treeNode;

        public event EventHandler<CoreManager, EventArgs> ConfigurationChanged;

        public event EventHandler<CoreManager, EventArgs<string>> ProjectChanged;

        public event EventHandler<CoreManager, EventArgs<ConfigurationTreeNode>> SelectedTreeNodeChanged;

        public static CoreManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new CoreManager();
                }
                return m_instance;
            }
        }

        public ScopeDataManager ScopeDataManager { get; }

        protected override DataManager DataManager => ScopeDataManager;

        public override IEnumerable<PackageInformation> PackageInformation => m_packageInformation;

        public IDataInterface DataInterface
        {
            get { return DataInterfaces.FirstOrDefault(); }
            set
            {
                AddRemoveDataInterfaces(value == null ? Enumerable.Empty<IDataInterface>() : new[] { value }, DataInterfaces.Where(i => i != value).ToArray());
                NotifyConfigurationChanged();
            }
        }

        public ConfigurationTreeNode TreeNode
        {
            get { return m_treeNode; }
            set
            {
                m_treeNode = value;
                SelectedTreeNodeChanged?.Invoke(this, new EventArgs<ConfigurationTreeNode>(value));
            }
        }

        private CoreManager()
        {
            ScopeDataManager = new ScopeDataManager(this);
            DataInterfaceActiveConfigurationLoader = () => DataInterface?.ConfigurationProvider.GetActiveConfiguration(out _, out _);
            m_packageInformation.Add(new PackageInformation(COREPROJECT_PACKAGE_NAME, ScopeCoreProject.ProjectFileVersion, ScopeCoreProject.FileVersionConverters));
        }

        public override void CreateNewProject()
        {
            Project = new ScopeCoreProject
            {
                DataInterfaces = DataInterfaces
            };

            base.CreateNewProject();
        }

        public override void CreateNewProject(string projectName)
        {
            Project = new ScopeCoreProject(projectName)
            {
                DataInterfaces = DataInterfaces
            };

            base.CreateNewProject(projectName);
        }

        public override void OpenProject(Stream stream, string projectFileName)
        {
            try
            {
                var newProject = new ScopeCoreProject();
                newProject.Deserialize(stream, projectFileName);

                AddRemoveDataInterfaces(newProject.DataInterfaces.Take(1), Enumerable.Empty<IDataInterface>());
                Project = newProject;

                base.OpenProject(stream, projectFileName);

                NotifyConfigurationChanged();
            }
            catch (Exception ex)
            {
                if (Project != null)
                {
                    Project.Dispose();
                }
                Project = null;
                _logger.Error(ex, "Error opening project");
                throw;
            }
        }

        protected override void HandleActiveConfigurationChanged()
        {
            NotifyConfigurationChanged();
        }

        protected override void HandleProjectAdded()
        {
            Project.NameChanged += OnProjectNameChanged;
            NotifyProjectChanged(Project.Name);
        }

        protected override void HandleProjectRemoved()
        {
            Project.NameChanged -= OnProjectNameChanged;
            NotifyProjectChanged(null);
        }

        protected override void HandleProjectSaving()
        {
        }

        protected override void HandleProjectClosing()
        {
            TreeNode = null;
            ScopeDataManager.Stop();
        }

        protected override void HandleConnectionsChanged()
        {
        }

        private void OnProjectNameChanged(ICoreProject sender, EventArgs args)
        {
            NotifyProjectChanged(sender.Name);
        }

        private void NotifyConfigurationChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyProjectChanged(string name)
        {
            ProjectChanged?.Invoke(this, new EventArgs<string>(name));
        }
    }
}
