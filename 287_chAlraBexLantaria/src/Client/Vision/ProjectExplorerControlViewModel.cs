namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Client.Plot;
    using ch.AlraBex.Lantaria.Client.Winform;

    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;

    public class ProjectExplorerControlViewModel : IProjectExplorerTreeNodeListener, IDisposable
    {
        private readonly ISynchronizeInvoke m_uiThreadInvoker;

        private readonly Func<VisionCoreManager> m_coreManagerProvider;

        private readonly List<TreeNodeViewModel> m_registeredNodes = new List<TreeNodeViewModel>();

        private IEnumerable<TreeNodeViewModel> m_selectedNodes = Enumerable.Empty<TreeNodeViewModel>();

        private string m_filterText;

        public event EventHandler FilterTextChanged;

        public event EventHandler RequestBeginSort;

        public event EventHandler RequestEndSort;

        public event EventHandler NodeMoved;

        public event EventHandler Initialized;

        public event EventHandler<TreeNodeViewModel> NodeAdded;

        public CoreProject CoreProject { get; private set; }

        public RootTreeNodeViewModel RootNode { get; private set; }

        public ProjectNameController ProjectNameController { get; private set; }

        public ILayoutOperationProvider LayoutOperationProvider { get; set; }

        public IDocumentSeriesProvider DocumentSeriesProvider { get; set; }

        public bool AnalysisParametersSupported => m_coreManagerProvider()?.AnalysisParametersSupported == true;

        public string FilterText
        {
            get
            {
                return m_filterText;
            }

            set
            {
                if (m_filterText != value)
                {
                    m_filterText = value;
                    RootNode?.UpdateVisible(m_filterText);
                    FilterTextChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public IEnumerable<TreeNodeViewModel> SelectedNodes
        {
            get
            {
                return m_selectedNodes;
            }

            set
            {
                m_selectedNodes = value ?? Enumerable.Empty<TreeNodeViewModel>();
            }
        }

        public ProjectExplorerControlViewModel(ISynchronizeInvoke uiThreadInvoker, Func<VisionCoreManager> coreManagerProvider)
        {
            m_uiThreadInvoker = uiThreadInvoker;
            m_coreManagerProvider = coreManagerProvider ?? throw new ArgumentNullException(nameof(coreManagerProvider));
        }

        public void SetCoreProject(CoreProject coreProject, ProjectManager projectManager)
        {
            HandleClear();

            CoreProject = coreProject;
            if (CoreProject == null)
            {
                return;
            }

            if (projectManager != null)
            {
                ProjectNameController = new ProjectNameController(projectManager, CoreProject);
            }

            RootNode = new RootTreeNodeViewModel(m_uiThreadInvoker);
            RegisterNode(RootNode);
            RootNode.ProjectTreeNode = new ProjectTreeNodeViewModel(CoreProject, m_uiThreadInvoker);

            Initialized?.Invoke(this, EventArgs.Empty);
        }

        public void HandleClear()
        {
            SelectedNodes = null;

            if (RootNode != null)
            {
                UnregisterNode(RootNode);
                RootNode.ProjectTreeNode?.Dispose();
                RootNode.Dispose();
                RootNode = null;
            }

            ProjectNameController?.Dispose();
            ProjectNameController = null;
            CoreProject = null;
        }

        public void RegisterNode(TreeNodeViewModel node)
        {
            if (node == null || m_registeredNodes.Contains(node))
            {
                return;
            }

            m_registeredNodes.Add(node);
            node.ChildNodeAdded += OnNodeChildNodeAdded;

            foreach (var child in node.Children.ToArray())
            {
                RegisterNode(child);
            }
        }

        public void UnregisterNode(TreeNodeViewModel node)
        {
            if (node == null || !m_registeredNodes.Remove(node))
            {
                return;
            }

            node.ChildNodeAdded -= OnNodeChildNodeAdded;

            foreach (var child in node.Children.ToArray())
            {
                UnregisterNode(child);
            }
        }

        public bool GetCanCut()
        {
            return GetCanCopy();
        }

        public bool GetCanCopy()
        {
            var selectedNodes = SelectedNodes.ToArray();
            return selectedNodes.Any()
                   && (selectedNodes.All(n => n is DocumentModelTreeNodeViewModel) || selectedNodes.All(n => n is ViewTreeNodeViewModel));
        }

        public bool GetCanPaste()
        {
            var selectedNodes = SelectedNodes.ToArray();
            if (selectedNodes.Length != 1)
            {
                return false;
            }

            if (selectedNodes[0] is ViewTreeNodeViewModel)
            {
                return Clipboard.ContainsData(typeof(DocumentModelGuiCollection).FullName);
            }

            if (selectedNodes[0] is ProjectTreeNodeViewModel)
            {
                return Clipboard.ContainsData(typeof(DocumentsLayoutModelCollectionGeneric<DocumentsLayoutModelContainer>).FullName);
            }

            return false;
        }

        public bool GetCanMoveUp()
        {
            var selectedNodes = SelectedNodes.ToArray();
            return selectedNodes.Length == 1 && selectedNodes[0].ParentNode != null && selectedNodes[0].ParentNode.GetCanMoveUp(selectedNodes[0]);
        }

        public bool GetCanMoveDown()
        {
            var selectedNodes = SelectedNodes.ToArray();
            return selectedNodes.Length == 1 && selectedNodes[0].ParentNode != null && selectedNodes[0].ParentNode.GetCanMoveDown(selectedNodes[0]);
        }

        public void MoveUpNode(TreeNodeViewModel node)
        {
            if (node?.ParentNode == null || !node.ParentNode.GetCanMoveUp(node))
            {
                return;
            }

            var siblings = node.ParentNode.Children.ToList();
            SwapSortIndexes(node, siblings[siblings.IndexOf(node) - 1]);
        }

        public void MoveDownNode(TreeNodeViewModel node)
        {
            if (node?.ParentNode == null || !node.ParentNode.GetCanMoveDown(node))
            {
                return;
            }

            var siblings = node.ParentNode.Children.ToList();
            SwapSortIndexes(node, siblings[siblings.IndexOf(node) + 1]);
        }

        public bool CanMoveNode(TreeNodeViewModel sourceNode, TreeNodeViewModel targetNode)
        {
            if (sourceNode == null || targetNode == null || ReferenceEquals(sourceNode, targetNode))
            {
                return false;
            }

            switch (sourceNode)
            {
                case DocumentModelTreeNodeViewModel _:
                    return targetNode is DocumentModelTreeNodeViewModel
                           || (targetNode is ViewTreeNodeViewModel && !ReferenceEquals(targetNode, sourceNode.ParentNode));
                case ViewTreeNodeViewModel _:
                    return targetNode is ViewTreeNodeViewModel && ReferenceEquals(targetNode.ParentNode, sourceNode.ParentNode);
                default:
                    return false;
            }
        }

        public void MoveNode(TreeNodeViewModel sourceNode, TreeNodeViewModel targetNode)
        {
            if (!CanMoveNode(sourceNode, targetNode))
            {
                return;
            }

            if (ReferenceEquals(sourceNode.ParentNode, targetNode.ParentNode))
            {
                var siblings = sourceNode.ParentNode.Children.ToList();
                siblings.Remove(sourceNode);
                siblings.Insert(siblings.IndexOf(targetNode), sourceNode);
                ApplySortIndexes(sourceNode.ParentNode, siblings);
                return;
            }

            var documentNode = (DocumentModelTreeNodeViewModel)sourceNode;
            var targetViewNode = targetNode as ViewTreeNodeViewModel ?? (ViewTreeNodeViewModel)targetNode.ParentNode;
            var documentModel = documentNode.DocumentModel;
            var guiState = GetDocument(documentModel as SeriesDocumentModel)?.GuiState;
            var targetLayout = targetViewNode.DocumentsLayoutModel;

            var movedModel = documentModel.Clone();
            documentNode.ParentViewNode.DocumentsLayoutModel.RemoveDocumentModel(documentModel);

            var existingNames = targetLayout.DocumentModels.Select(d => d.Name);
            if (existingNames.Contains(movedModel.Name))
            {
                movedModel.Name = NamingHelper.GetCopyName(movedModel.Name, existingNames);
            }
            movedModel.SortIndex = targetLayout.DocumentModels.Select(d => d.SortIndex).DefaultIfEmpty(-1).Max() + 1;
            targetLayout.AddDocumentModel(movedModel);
            RestoreGuiState(movedModel, guiState);

            NodeMoved?.Invoke(this, EventArgs.Empty);
        }

        public void DeleteViews(IEnumerable<ViewTreeNodeViewModel> viewNodes)
        {
            var nodes = viewNodes.ToList();
            if (!nodes.Any())
            {
                return;
            }

            if (nodes.Count >= CoreProject.DocumentsLayoutModels.Count())
            {
                CreateDefaultProject();
            }

            foreach (var viewNode in nodes)
            {
                viewNode.ProjectExplorerProjectTreeNode.CoreProject.RemoveDocumentsLayoutModel(viewNode.DocumentsLayoutModel);
            }
        }

        public void DeleteDocuments(IEnumerable<DocumentModelTreeNodeViewModel> documentNodes)
        {
            foreach (var documentNode in documentNodes.ToList())
            {
                documentNode.ParentViewNode.DocumentsLayoutModel.RemoveDocumentModel(documentNode.DocumentModel);
            }
        }

        public void CreateDefaultProject()
        {
            AddNewDocumentsLayoutModel();
        }

        public void CreateNewView()
        {
            AddNewDocumentsLayoutModel();
        }

        public void CloneDocument(DocumentModelTreeNodeViewModel documentNode)
        {
            var documentModel = documentNode.DocumentModel;
            var documentsLayoutModel = documentNode.ParentViewNode.DocumentsLayoutModel;

            var clone = documentModel.Clone();
            clone.Id = Guid.NewGuid();
            clone.Name = NamingHelper.GetCopyName(documentModel.Name, documentsLayoutModel.DocumentModels.Select(d => d.Name));
            clone.SortIndex = documentsLayoutModel.DocumentModels.Select(d => d.SortIndex).DefaultIfEmpty(-1).Max() + 1;

            if (clone is SeriesDocumentModel seriesDocumentModel)
            {
                seriesDocumentModel.RegenerateSeriesIdsInDescriptors();
                seriesDocumentModel.SupportsAnalysisParameters = AnalysisParametersSupported;
            }

            documentsLayoutModel.AddDocumentModel(clone);
            RestoreGuiState(clone, GetDocument(documentModel as SeriesDocumentModel)?.GuiState);
        }

        public void ChangeActiveDocument()
        {
            var selectedNodes = SelectedNodes.ToArray();
            if (selectedNodes.Length != 1)
            {
                return;
            }

            switch (selectedNodes[0])
            {
                case DocumentModelTreeNodeViewModel documentNode:
                    var documentsLayoutModel = documentNode.ParentViewNode.DocumentsLayoutModel;
                    CoreProject.ActiveDocumentsLayoutModel = documentsLayoutModel;
                    documentsLayoutModel.ActiveDocumentModel = documentNode.DocumentModel;
                    break;
                case ViewTreeNodeViewModel viewNode:
                    CoreProject.ActiveDocumentsLayoutModel = viewNode.DocumentsLayoutModel;
                    break;
            }
        }

        public void ChangeActiveDocumentLayout()
        {
            var viewNode = SelectedNodes.OfType<ViewTreeNodeViewModel>().SingleOrDefault();
            if (viewNode != null)
            {
                CoreProject.ActiveDocumentsLayoutModel = viewNode.DocumentsLayoutModel;
            }
        }

        public void RenameSelectedNode(string name)
        {
            var viewNode = SelectedNodes.OfType<ViewTreeNodeViewModel>().SingleOrDefault();
            if (viewNode != null)
            {
                viewNode.DocumentsLayoutModel.Name = name;
            }
        }

        public void RenameSelectedDocument(string name)
        {
            var documentNode = SelectedNodes.OfType<DocumentModelTreeNodeViewModel>().SingleOrDefault();
            if (documentNode != null)
            {
                documentNode.DocumentModel.Name = name;
            }
        }

        public ISeriesDocument GetDocument(SeriesDocumentModel seriesDocumentModel)
        {
            if (seriesDocumentModel != null && DocumentSeriesProvider != null && DocumentSeriesProvider.TryGetCorrespondingDocument(seriesDocumentModel, out var document))
            {
                return document;
            }

            return null;
        }

        public Dictionary<DocumentModel, GuiState> GetDocumentWithGuiState(IEnumerable<DocumentModel> documentModels)
        {
            return documentModels.ToDictionary(m => m, m => GetDocument(m as SeriesDocumentModel)?.GuiState);
        }

        public void Dispose()
        {
            HandleClear();
        }

        private void AddNewDocumentsLayoutModel()
        {
            var documentsLayoutModel = new DocumentsLayoutModel
            {
                Name = NamingHelper.GetNewName(Resources.ProjectExplorer_NewViewTitle, CoreProject.DocumentsLayoutModels.Select(m => m.Name)),
                SortIndex = CoreProject.DocumentsLayoutModels.Select(m => m.SortIndex).DefaultIfEmpty(-1).Max() + 1
            };

            CoreProject.AddDocumentsLayoutModel(documentsLayoutModel);
            CoreProject.ActiveDocumentsLayoutModel = documentsLayoutModel;
        }

        private void RestoreGuiState(DocumentModel documentModel, GuiState guiState)
        {
            if (guiState == null)
            {
                return;
            }

            var document = GetDocument(documentModel as SeriesDocumentModel);
            if (document != null)
            {
                document.GuiState = guiState;
            }
        }

        private void SwapSortIndexes(TreeNodeViewModel node, TreeNodeViewModel otherNode)
        {
            var siblings = node.ParentNode.Children.ToList();
            var index = siblings.IndexOf(node);
            var otherIndex = siblings.IndexOf(otherNode);
            siblings[index] = otherNode;
            siblings[otherIndex] = node;
            ApplySortIndexes(node.ParentNode, siblings);
        }

        private void ApplySortIndexes(TreeNodeViewModel parentNode, IList<TreeNodeViewModel> orderedChildren)
        {
            RequestBeginSort?.Invoke(this, EventArgs.Empty);
            try
            {
                for (var i = 0; i < orderedChildren.Count; i++)
                {
                    orderedChildren[i].SortIndex = i;
                }

                switch (parentNode)
                {
                    case ProjectTreeNodeViewModel projectNode:
                        projectNode.Sort();
                        break;
                    case ViewTreeNodeViewModel viewNode:
                        viewNode.Sort();
                        break;
                }
            }
            finally
            {
                RequestEndSort?.Invoke(this, EventArgs.Empty);
            }

            NodeMoved?.Invoke(this, EventArgs.Empty);
        }

        private void OnNodeChildNodeAdded(object sender, ProjectExplorerTreeNodeChildAddeEventArgs args)
        {
            RegisterNode(args.ProjectExplorerTreeNode);
            NodeAdded?.Invoke(this, args.ProjectExplorerTreeNode);
        }
    }
}
