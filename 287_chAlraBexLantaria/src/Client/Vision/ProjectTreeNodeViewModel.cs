namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using ch.AlraBex.Lantaria.Client.Core;

    using DevExpress.XtraTreeList;

    public class ProjectTreeNodeViewModel : TreeNodeViewModel
    {
        private static readonly Guid ProjectNodeId = new Guid("5d0c7a31-6f1e-4f43-9b8e-2c61d0a4e7b5");

        private readonly CoreProject m_coreProject;

        private readonly BindingList<ViewTreeNodeViewModel> m_children;

        public override Guid Id => ProjectNodeId;

        public override string Name => m_coreProject.Name;

        public override int SortIndex
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        public CoreProject CoreProject => m_coreProject;

        public override TreeNodeViewModel ParentNode => null;

        public override IEnumerable<TreeNodeViewModel> Children => m_children;

        public ProjectTreeNodeViewModel(CoreProject coreProject, ISynchronizeInvoke uiThreadInvoker = null)
            : base(uiThreadInvoker)
        {
            m_coreProject = coreProject ?? throw new ArgumentNullException(nameof(coreProject));
            m_children = new BindingList<ViewTreeNodeViewModel>();
            m_children.ListChanged += ViewListChanged;

            IsActive = true;

            foreach (var documentsLayoutModel in m_coreProject.DocumentsLayoutModels.OrderBy(m => m.SortIndex))
            {
                m_children.Add(new ViewTreeNodeViewModel(documentsLayoutModel, this, uiThreadInvoker));
            }

            m_coreProject.NameChanged += OnCoreProjectNameChanged;
            m_coreProject.DocumentsLayoutModelAdded += OnCoreProjectDocumentsLayoutModelAdded;
            m_coreProject.DocumentsLayoutModelRemoved += OnCoreProjectDocumentsLayoutModelRemoved;
        }

        public override bool GetCanMoveUp(TreeNodeViewModel projectExplorerTreeNode)
        {
            var index = m_children.IndexOf(projectExplorerTreeNode as ViewTreeNodeViewModel);
            return index > 0;
        }

        public override bool GetCanMoveDown(TreeNodeViewModel projectExplorerTreeNode)
        {
            var index = m_children.IndexOf(projectExplorerTreeNode as ViewTreeNodeViewModel);
            return index >= 0 && index < m_children.Count - 1;
        }

        public override void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = m_children;
        }

        public override void Dispose()
        {
            base.Dispose();
            m_coreProject.NameChanged -= OnCoreProjectNameChanged;
            m_coreProject.DocumentsLayoutModelAdded -= OnCoreProjectDocumentsLayoutModelAdded;
            m_coreProject.DocumentsLayoutModelRemoved -= OnCoreProjectDocumentsLayoutModelRemoved;
            m_children.ListChanged -= ViewListChanged;
            foreach (var child in m_children)
            {
                child.Dispose();
            }
        }

        private void ViewListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                NotifyChildNodeAdded(m_children[e.NewIndex]);
            }
        }

        private void OnCoreProjectNameChanged(ICoreProject sender, EventArgs args)
        {
            NotifyPropertyChanged(nameof(Name));
        }

        private void OnCoreProjectDocumentsLayoutModelAdded(CoreProject sender, DocumentsLayoutModelAddedEventArgs args)
        {
            InvokeInUIThread(() =>
            {
                var viewNode = new ViewTreeNodeViewModel(args.DocumentsLayoutModel, this, UIThreadInvoker);
                var index = m_children.TakeWhile(n => n.SortIndex <= viewNode.SortIndex).Count();
                m_children.Insert(index, viewNode);
            });
        }

        private void OnCoreProjectDocumentsLayoutModelRemoved(CoreProject sender, DocumentsLayoutModelRemovedEventArgs args)
        {
            InvokeInUIThread(() =>
            {
                foreach (var viewNode in m_children.Where(n => Equals(n.DocumentsLayoutModel, args.DocumentsLayoutModel)).ToArray())
                {
                    m_children.Remove(viewNode);
                    viewNode.Dispose();
                }
            });
        }

        internal void Sort()
        {
            InvokeInUIThread(() =>
            {
                var ordered = m_children.OrderBy(n => n.SortIndex).ToArray();
                m_children.RaiseListChangedEvents = false;
                m_children.Clear();
                foreach (var viewNode in ordered)
                {
                    m_children.Add(viewNode);
                }
                m_children.RaiseListChangedEvents = true;
                m_children.ResetBindings();
            });
        }
    }
}
