/*
 * Wraps one DocumentModel as a leaf node under a ViewTreeNodeViewModel. The node exposes the
 * document's id, name and sort index. It also tracks whether the document is the active document
 * of the parent's DocumentsLayoutModel. The constructor computes the starting IsActive value and
 * then subscribes to the document's name changes and the layout's active-document changes. Both
 * handlers turn these events into property-change notifications for bound views, and Dispose
 * removes both subscriptions.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using ch.AlraBex.Lantaria.Client.Plot;

    using DevExpress.XtraTreeList;

    public class DocumentModelTreeNodeViewModel : TreeNodeViewModel
    {
        private readonly DocumentModel m_documentModel;
        private readonly ViewTreeNodeViewModel m_parentNode;

        public override Guid Id => m_documentModel.Id;

        public override string Name => m_documentModel.Name;

        public override int SortIndex
        {
            get
            {
                return m_documentModel.SortIndex;
            }

            set
            {
                // The document model is written, and SortIndex announced, only when the value
                // differs, so assigning the current index raises nothing.
                if (value != m_documentModel.SortIndex)
                {
                    m_documentModel.SortIndex = value;
                    NotifyPropertyChanged(nameof(SortIndex));
                }
            }
        }

        public DocumentModel DocumentModel => m_documentModel;

        public ViewTreeNodeViewModel ParentViewNode => m_parentNode;

        public override TreeNodeViewModel ParentNode => m_parentNode;

        /// <summary>
        /// Each read builds a new empty list, so this node never has children.
        /// </summary>
        public override IEnumerable<TreeNodeViewModel> Children => new List<TreeNodeViewModel>();

        public DocumentModelTreeNodeViewModel(
            DocumentModel documentModel,
            ViewTreeNodeViewModel parentNode,
            ISynchronizeInvoke uiThreadInvoker = null)
            : base(uiThreadInvoker)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException(nameof(parentNode));
            }

            if (documentModel is null)
            {
                throw new ArgumentNullException(nameof(documentModel));
            }

            m_parentNode = parentNode;
            m_documentModel = documentModel;
            // IsActive starts false when the parent has no layout model; otherwise it is true only
            // if this document Equals the layout's current active document.
            IsActive = m_parentNode.DocumentsLayoutModel is not null &&
                       m_documentModel.Equals(m_parentNode.DocumentsLayoutModel.ActiveDocumentModel);

            RegisterDocumentsLayoutModelEvents();
            RegisterDocumentModelEvents();
        }

        public override bool GetCanMoveUp(TreeNodeViewModel projectExplorerTreeNode)
        {
            return false;
        }

        public override bool GetCanMoveDown(TreeNodeViewModel projectExplorerTreeNode)
        {
            return false;
        }

        /// <summary>
        /// The info is left untouched, so the virtual tree gets no child nodes from this node.
        /// </summary>
        public override void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
        }

        /// <summary>
        /// Dropping both subscriptions stops the document and layout models from calling back into
        /// this node after it is disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            UnregisterDocumentModelEvents();
            UnregisterDocumentsLayoutModelEvents();
        }

        private void RegisterDocumentModelEvents()
        {
            if (m_documentModel is null)
            {
                return;
            }

            m_documentModel.NameChanged += OnDocumentModelNameChanged;
        }

        private void UnregisterDocumentModelEvents()
        {
            if (m_documentModel is null)
            {
                return;
            }

            m_documentModel.NameChanged -= OnDocumentModelNameChanged;
        }

        private void RegisterDocumentsLayoutModelEvents()
        {
            // Without a layout model nothing is subscribed, so IsActive keeps the value set in the
            // constructor.
            if (m_parentNode is null || m_parentNode.DocumentsLayoutModel is null)
            {
                return;
            }

            m_parentNode.DocumentsLayoutModel.ActiveDocumentModelChanged += OnDocumentsLayoutModelActiveDocumentModelChanged;
        }

        private void UnregisterDocumentsLayoutModelEvents()
        {
            if (m_parentNode is null || m_parentNode.DocumentsLayoutModel is null)
            {
                return;
            }

            m_parentNode.DocumentsLayoutModel.ActiveDocumentModelChanged -= OnDocumentsLayoutModelActiveDocumentModelChanged;
        }

        private void OnDocumentModelNameChanged(object sender, EventArgs args)
        {
            // Name is read straight from the document model, so only the notification is needed
            // here.
            NotifyPropertyChanged(nameof(Name));
        }

        private void OnDocumentsLayoutModelActiveDocumentModelChanged(DocumentsLayoutModel documentsLayoutModel, EventArgs args)
        {
            // The old value is kept so a notification is raised only on a real change. For
            // example, if this document was active and another becomes active, the value goes from
            // true to false and IsActive is announced; a switch between two other documents leaves
            // it false and raises nothing.
            var wasActive = IsActive;
            IsActive = m_documentModel.Equals(documentsLayoutModel.ActiveDocumentModel);
            if (!wasActive.Equals(IsActive))
            {
                NotifyPropertyChanged(nameof(IsActive));
            }
        }
    }
}
