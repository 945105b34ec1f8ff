namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using ch.AlraBex.Lantaria.Client.Plot;

    using DevExpress.XtraTreeList;

    public class ViewTreeNodeViewModel : TreeNodeViewModel
    {
        private readonly DocumentsLayoutModel m_documentsLayoutModel;

        private readonly ProjectTreeNodeViewModel m_parentNode;

        private readonly BindingList<DocumentModelTreeNodeViewModel> m_children;

        public override Guid Id => m_documentsLayoutModel.Id;

        public override string Name => m_documentsLayoutModel.Name;

        public override int SortIndex
        {
            get
            {
                return m_documentsLayoutModel.SortIndex;
            }

            set
            {
                if (value != m_documentsLayoutModel.SortIndex)
                {
                    m_documentsLayoutModel.SortIndex = value;
                    NotifyPropertyChanged(nameof(SortIndex));
                }
            }
        }

        public DocumentsLayoutModel DocumentsLayoutModel => m_documentsLayoutModel;

        public ProjectTreeNodeViewModel ProjectExplorerProjectTreeNode => m_parentNode;

        public override TreeNodeViewModel ParentNode => m_parentNode;

        public override IEnumerable<TreeNodeViewModel> Children => m_children;

        public ViewTreeNodeViewModel(DocumentsLayoutModel documentsLayoutModel, ProjectTreeNodeViewModel parentNode, ISynchronizeInvoke uiThreadInvoker = null)
            : base(uiThreadInvoker)
        {
            m_documentsLayoutModel = documentsLayoutModel ?? throw new ArgumentNullException(nameof(documentsLayoutModel));
            m_parentNode = parentNode ?? throw new ArgumentNullException(nameof(parentNode));
            m_children = new BindingList<DocumentModelTreeNodeViewModel>();
            m_children.ListChanged += DocumentListChanged;

            IsActive = m_documentsLayoutModel.Equals(m_parentNode.CoreProject.ActiveDocumentsLayoutModel);

            foreach (var documentModel in m_documentsLayoutModel.DocumentModels.OrderBy(d => d.SortIndex))
            {
                m_children.Add(new DocumentModelTreeNodeViewModel(documentModel, this, uiThreadInvoker));
            }

            m_documentsLayoutModel.NameChanged += OnDocumentsLayoutModelNameChanged;
            m_documentsLayoutModel.DocumentModelAdded += OnDocumentsLayoutModelDocumentModelAdded;
            m_documentsLayoutModel.DocumentModelRemoved += OnDocumentsLayoutModelDocumentModelRemoved;
            m_documentsLayoutModel.AllDocumentModelsRemoved += OnDocumentsLayoutModelAllDocumentModelsRemoved;
            m_parentNode.CoreProject.ActiveDocumentsLayoutModelChanged += OnCoreProjectActiveDocumentsLayoutModelChanged;
        }

        public override bool GetCanMoveUp(TreeNodeViewModel projectExplorerTreeNode)
        {
            var index = m_children.IndexOf(projectExplorerTreeNode as DocumentModelTreeNodeViewModel);
            return index > 0;
        }

        public override bool GetCanMoveDown(TreeNodeViewModel projectExplorerTreeNode)
        {
            var index = m_children.IndexOf(projectExplorerTreeNode as DocumentModelTreeNodeViewModel);
            return index >= 0 && index < m_children.Count - 1;
        }

        public override void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = m_children;
        }

        public override void Dispose()
        {
            base.Dispose();
            m_documentsLayoutModel.NameChanged -= OnDocumentsLayoutModelNameChanged;
            m_documentsLayoutModel.DocumentModelAdded -= OnDocumentsLayoutModelDocumentModelAdded;
            m_documentsLayoutModel.DocumentModelRemoved -= OnDocumentsLayoutModelDocumentModelRemoved;
            m_documentsLayoutModel.AllDocumentModelsRemoved -= OnDocumentsLayoutModelAllDocumentModelsRemoved;
            m_parentNode.CoreProject.ActiveDocumentsLayoutModelChanged -= OnCoreProjectActiveDocumentsLayoutModelChanged;
            m_children.ListChanged -= DocumentListChanged;
            foreach (var child in m_children)
            {
                child.Dispose();
            }
        }

        internal void Sort()
        {
            InvokeInUIThread(() =>
            {
                var ordered = m_children.OrderBy(n => n.SortIndex).ToArray();
                m_children.RaiseListChangedEvents = false;
                m_children.Clear();
                foreach (var documentNode in ordered)
                {
                    m_children.Add(documentNode);
                }
                m_children.RaiseListChangedEvents = true;
                m_children.ResetBindings();
            });
        }

        private void DocumentListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                NotifyChildNodeAdded(m_children[e.NewIndex]);
            }
        }

        private void OnDocumentsLayoutModelNameChanged(DocumentsLayoutModel sender, EventArgs args)
        {
            NotifyPropertyChanged(nameof(Name));
        }

        private void OnDocumentsLayoutModelDocumentModelAdded(DocumentsLayoutModel sender, DocumentModelAddedEventArgs args)
        {
            InvokeInUIThread(() =>
            {
                var documentNode = new DocumentModelTreeNodeViewModel(args.DocumentModel, this, UIThreadInvoker);
                var index = m_children.TakeWhile(n => n.SortIndex <= documentNode.SortIndex).Count();
                m_children.Insert(index, documentNode);
            });
        }

        private void OnDocumentsLayoutModelDocumentModelRemoved(DocumentsLayoutModel sender, DocumentModelRemovedEventArgs args)
        {
            InvokeInUIThread(() =>
            {
                foreach (var documentNode in m_children.Where(n => Equals(n.DocumentModel, args.DocumentModel)).ToArray())
                {
                    m_children.Remove(documentNode);
                    documentNode.Dispose();
                }
            });
        }

        private void OnDocumentsLayoutModelAllDocumentModelsRemoved(DocumentsLayoutModel sender, EventArgs args)
        {
            InvokeInUIThread(() =>
            {
                foreach (var documentNode in m_children.ToArray())
                {
                    documentNode.Dispose();
                }
                m_children.Clear();
            });
        }

        private void OnCoreProjectActiveDocumentsLayoutModelChanged(CoreProject sender, EventArgs args)
        {
            var wasActive = IsActive;
            IsActive = m_documentsLayoutModel.Equals(sender.ActiveDocumentsLayoutModel);
            if (wasActive != IsActive)
            {
                NotifyPropertyChanged(nameof(IsActive));
            }
        }
    }
}
