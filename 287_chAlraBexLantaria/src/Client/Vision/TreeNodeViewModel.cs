namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using DevExpress.XtraTreeList;

    public abstract class TreeNodeViewModel : TreeList.IVirtualTreeListData, INotifyPropertyChanged, IDisposable
    {
        private const string POSITION_ORDER_FIELD = "PositionOrder";

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<ProjectExplorerTreeNodeChildAddeEventArgs> ChildNodeAdded;

        public ISynchronizeInvoke UIThreadInvoker { get; }

        public abstract Guid Id { get; }

        public abstract string Name { get; }

        public abstract int SortIndex { get; set; }

        public bool IsActive { get; protected set; }

        public bool Visible { get; private set; } = true;

        public abstract TreeNodeViewModel ParentNode { get; }

        public abstract IEnumerable<TreeNodeViewModel> Children { get; }

        protected TreeNodeViewModel(ISynchronizeInvoke uiThreadInvoker = null)
        {
            UIThreadInvoker = uiThreadInvoker;
        }

        public abstract bool GetCanMoveUp(TreeNodeViewModel projectExplorerTreeNode);

        public abstract bool GetCanMoveDown(TreeNodeViewModel projectExplorerTreeNode);

        public abstract void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

        public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column?.FieldName)
            {
                case POSITION_ORDER_FIELD:
                    info.CellData = SortIndex;
                    break;
                default:
                    info.CellData = Name;
                    break;
            }
        }

        public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            info.Cancel = true;
        }

        public virtual void Dispose()
        {
        }

        internal bool UpdateVisible(string filterText)
        {
            bool childVisible = false;
            foreach (TreeNodeViewModel child in Children)
            {
                childVisible |= child.UpdateVisible(filterText);
            }
            Visible = string.IsNullOrEmpty(filterText) || childVisible || (Name?.IndexOf(filterText, StringComparison.CurrentCultureIgnoreCase) ?? -1) >= 0;
            return Visible;
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyChildNodeAdded(TreeNodeViewModel childNode)
        {
            ChildNodeAdded?.Invoke(this, new ProjectExplorerTreeNodeChildAddeEventArgs(childNode));
        }

        protected void InvokeInUIThread(Action action)
        {
            if (UIThreadInvoker != null && UIThreadInvoker.InvokeRequired)
            {
                UIThreadInvoker.Invoke(action, null);
            }
            else
            {
                action();
            }
        }
    }
}
