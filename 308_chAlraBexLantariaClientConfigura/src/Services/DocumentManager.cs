namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nevron.UI.WinForm.Controls;
    using Nevron.UI.WinForm.Docking;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
    using ch.AlraBex.Lantaria.Forms;

    /// <summary>
    /// This class provides methods to add and remove DMS-Documents
    /// </summary>
    public static class DocumentManager
    {
        /// <summary>
        /// ImageIndex of icon to mark sticky nodes
        /// </summary>
        private const int STICKY_IMAGE_INDEX = 12;

        /// <summary>
        /// Image index of icon to mark non sticky nodes
        /// </summary>
        private const int NONE_IMAGE_INDEX = -1;

        /// <summary>
        /// The hduDockManager to manage the run-time information, i.e. documents
        /// </summary>
        private static NDockManager m_dockManager;

        /// <summary>
        /// Internal flag to indicate if the LantariaConfigurator itself is closing a document.
        /// </summary>
        private static bool m_isInternalClosing;

        private static readonly Dictionary<string, ConfiguratorDocument> m_documentCache =
            new Dictionary<string, ConfiguratorDocument>();

        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("DocumentManager");

        /// <summary>
        /// Gets the number of sticky documents
        /// </summary>
        private static int StickyNodeCount
        {
            get
            {
                // Counts only open ConfiguratorDocuments. Cached documents are outside the dock
                // manager and are not counted.
                return (from doc in m_dockManager.DocumentManager.Documents.OfType<ConfiguratorDocument>()
                    where doc.IsSticky
                    select doc).Count();
            }
        }

        // Event gets raised, when the active's node sticky flag has changed.
        public static event EventHandler? ActiveNodeStickyChanged;

        // Event gets raised, just before the active node will be exchanged.
        public static event EventHandler ActiveNodeChanging;

        /// <summary>
        /// Raised after the active node has changed
        /// </summary>
        public static event EventHandler ActiveNodeChanged;

        /// <summary>
        /// Gets or sets the hduDockManager
        /// </summary>
        public static NDockManager DockManager
        {
            get
            {
                return m_dockManager;
            }

            set
            {
                // Moves the three handlers from the old manager to the new one, so two managers
                // are never wired at the same time. Setting the same instance again does nothing.
                if (m_dockManager != value)
                {
                    if (m_dockManager != null)
                    {
                        m_dockManager.DocumentManager.DocumentActivated -= OnDocumentActivated;

                        m_dockManager.DocumentManager.DocumentClosed -= OnDocumentClosed;
                        m_dockManager.DocumentManager.DocumentClosing -= OnDocumentClosing;
                    }

                    m_dockManager = value;

                    if (m_dockManager != null)
                    {
                        // Starts with tabs hidden. UpdateDocumentViewStyle switches to tabs once
                        // there is more than one document or the active one is sticky.
                        m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.Simple;
                        m_dockManager.DocumentManager.DocumentClosing += OnDocumentClosing;
                        m_dockManager.DocumentManager.DocumentClosed += OnDocumentClosed;
                        m_dockManager.DocumentManager.DocumentActivated += OnDocumentActivated;
                    }
                }
            }
        }

        // Return the node of the active node in the hduDockManager.
        public static IConfiguratorTreeNode? ActiveNode
        {
            get
            {
                CheckDockManager();

                var document = m_dockManager.DocumentManager.ActiveDocument as ConfiguratorDocument;
                return document?.Node;
            }
        }

        // Gets and sets a flag indicating whether the node of the active hduDockingPane is sticky or not.
        // The number of sticky nodes is restricted.
        // If the restriction is hurt, a warning will inform the user.
        public static bool IsActiveNodeSticky
        {
            get
            {
                CheckDockManager();

                var document = m_dockManager.DocumentManager.ActiveDocument as ConfiguratorDocument;
                return document != null && document.IsSticky;
            }

            set
            {
                CheckDockManager();

                var document = m_dockManager.DocumentManager.ActiveDocument as ConfiguratorDocument;

                if (document != null && document.IsSticky != value)
                {
                    if (value)
                    {
                        // The active document is not yet sticky here, so the count covers only the
                        // others. With a maximum of 3 and 3 sticky documents open, the request is
                        // refused with a warning and nothing changes.
                        if (StickyNodeCount >= Settings.Default.MaximiumNumberOfStickyDocuments)
                        {
                            LantariaMessageBox.ShowWarning(
                                LocalizationHelper.GetString(
                                    "Document_CanNotMarkStickyDueToStickyRestriction"));
                        }
                        else
                        {
                            document.IsSticky = true;
                            document.ImageIndex = STICKY_IMAGE_INDEX;

                            if (ActiveNodeStickyChanged != null)
                            {
                                ActiveNodeStickyChanged(null, EventArgs.Empty);
                            }
                        }
                    }
                    else
                    {
                        document.IsSticky = false;
                        // Unpinning raises no ActiveNodeStickyChanged, while pinning does.
                        document.ImageIndex = NONE_IMAGE_INDEX;
                    }

                    UpdateDocumentViewStyle();
                }
            }
        }

        /// <summary>
        /// Gets the client of the active node
        /// </summary>
        public static ConfiguratorDocumentClientControl? ActiveNodeClient
        {
            get
            {
                CheckDockManager();

                var document = m_dockManager.DocumentManager.ActiveDocument as ConfiguratorDocument;
                return document?.Client;
            }
        }

        /// <summary>
        /// Applies the acess rights to the configurator.
        /// AccessRights can be changed by the selection of a different configuration or just when the configuration has been reloaded.
        /// </summary>
        public static void ApplyAccessRights()
        {
            if (m_dockManager != null)
            {
                foreach (NUIDocument document in m_dockManager.DocumentManager.Documents)
                {
                    ((ConfiguratorDocument)document).Client.ApplyAccessRights();
                }
            }
        }

        /// <summary>
        /// Adds a new node to the hduDockingPane if not already there.
        /// Activates a existing document, if the node is already present in the hduDockManager.
        /// The number of non-sticky documents is restricted to one.
        /// </summary>
        /// <param name="node">The node to view in the document</param>
        /// <exception cref="ArgumentNullException">If node is null</exception>
        public static void ShowDocument(IConfiguratorTreeNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            CheckDockManager();

            // Reselecting the node that is already shown raises no events and changes nothing.
            if (ActiveNode == node)
            {
                return;
            }

            if (ActiveNodeChanging != null)
            {
                ActiveNodeChanging(null, EventArgs.Empty);
            }

            // Same type and not pinned: the active document is detached and parked in the cache for
            // reuse. It stays open in the dock manager, so GetDocument below can take it back out of
            // the cache for the new node.
            if (ActiveNode != null && ActiveNode.TypeName == node.TypeName && !IsActiveNodeSticky)
            {
                var doc = m_dockManager.DocumentManager.ActiveDocument as ConfiguratorDocument;
                if (doc != null)
                {
                    doc.Node = null;

                    // Only one document is cached per type key. If the slot is taken, the document
                    // is detached but not cached.
                    if (!m_documentCache.ContainsKey(doc.DocumentTypeKey))
                    {
                        doc.IsSticky = false;
                        m_documentCache.Add(doc.DocumentTypeKey, doc);
                    }
                }

                UpdateDocumentViewStyle();
            }

            ConfiguratorDocument? document = GetDocument(node);

            if (document != null)
            {
                // Exists document already?
                if (!m_dockManager.DocumentManager.ContainsDocument(document))
                {
                    // If not then the active document has to be closed first.
                    if (!IsActiveNodeSticky)
                    {
                        // The flag keeps OnDocumentClosing from raising ActiveNodeChanging a
                        // second time, since it was already raised above.
                        m_isInternalClosing = true;
                        m_dockManager.DocumentManager.CloseActiveDocument();
                        m_isInternalClosing = false;
                    }

                    try
                    {
                        m_dockManager.DocumentManager.AddDocument(document);
                    }
                    catch (NullReferenceException ex1)
                    {
                        // This is a very strange bug, so we catch it here and try to resolve it
                        _logger.Error(ex1, "Catched document manager bug");

                        // After a NullReferenceException the layout is reset and the add is tried
                        // once more. A second failure is logged as fatal and rethrown as
                        // ApplicationException.
                        LayoutManager.Instance.ResetLayout();

                        try
                        {
                            m_dockManager.DocumentManager.AddDocument(document);
                        }
                        catch (NullReferenceException ex2)
                        {
                            _logger.Fatal(ex2, "Reading layout xml caused null");
                            throw new ApplicationException(
                                "Le programme ne peut pas résoudre l'erreur suivante : Reading layout xml caused null. Veuillez contacter le support.");
                            // Throw a more readable exception, cause the user wont know what to do
                        }
                    }

                    UpdateDocumentViewStyle();
                }

                // Runs for both new and already open documents. Activating raises
                // OnDocumentActivated and so ActiveNodeChanged.
                m_dockManager.DocumentManager.ActiveDocument = document;
            }
        }


        /// <summary>
        /// Closes the document of the node if exists.
        /// </summary>
        /// <param name="node">The node to close the document</param>
        /// <exception cref="ArgumentNullException">If node is null</exception>
        public static void CloseDocument(IConfiguratorTreeNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            CheckDockManager();

            // A node with no open document is ignored and raises no events.
            if (ContainsDocument(node))
            {
                if (ActiveNodeChanging != null)
                {
                    ActiveNodeChanging(null, EventArgs.Empty);
                }

                // The document is already open here, so GetDocument finds it and does not create a
                // new one.
                ConfiguratorDocument? document = GetDocument(node);

                if (document != null)
                {
                    // Suppresses the duplicate ActiveNodeChanging from OnDocumentClosing.
                    // OnDocumentClosed still runs and caches the document.
                    m_isInternalClosing = true;
                    m_dockManager.DocumentManager.RemoveDocument(document);
                    m_isInternalClosing = false;
                }

                UpdateDocumentViewStyle();
            }
        }

        /// <summary>
        /// Clears the DocumentWindow of all visible nodes
        /// </summary>
        public static void Clear()
        {
            if (m_dockManager != null)
            {
                foreach (NUIDocument document in m_dockManager.DocumentManager.Documents)
                {
                    if (document.Client != null)
                    {
                        // Clients are disposed before closing, so these documents must not be
                        // reused.
                        document.Client.Dispose();
                    }
                }

                // Handlers are detached while closing all documents. This keeps the disposed
                // documents out of the cache and raises no change events. They are then
                // reattached.
                m_dockManager.DocumentManager.DocumentActivated -= OnDocumentActivated;
                m_dockManager.DocumentManager.DocumentClosed -= OnDocumentClosed;
                m_dockManager.DocumentManager.DocumentClosing -= OnDocumentClosing;

                m_dockManager.DocumentManager.CloseAllDocuments();

                m_dockManager.DocumentManager.DocumentClosing += OnDocumentClosing;
                m_dockManager.DocumentManager.DocumentClosed += OnDocumentClosed;
                m_dockManager.DocumentManager.DocumentActivated += OnDocumentActivated;

                UpdateDocumentViewStyle();

                m_dockManager.NotifyTotalUpdate();
            }
        }

        /// <summary>
        /// Gets the pane of node for propertyName
        /// </summary>
        /// <param name="node">The node of the pane</param>
        /// <param name="propertyName">The associated property name of the pane</param>
        /// <returns>ParameterPane for propertyName if exists otherwise null</returns>
        public
            static ParameterBasePane? GetPane(
                IConfiguratorTreeNode node,
                string propertyName)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // For a node with no open document, this may take a cached document or build a new one
            // only to query it. In that case its Node is reset on every exit that has a document, so
            // it is not left bound to the node.
            bool wasOpen = ContainsDocument(node);
            ConfiguratorDocument? document = GetDocument(node);

            if (document == null ||
                !(document.Client is HierarchicalPaneContainer))
            {
                return null;
            }

            foreach (ParameterBasePane pane in ((HierarchicalPaneContainer)document.Client).Panes)
            {
                if (pane.ControlsManager.GetErrorControl(propertyName) != null)
                {
                    if (!wasOpen)
                    {
                        document.Node = null;
                    }

                    return pane;
                }
            }

            if (!wasOpen)
            {
                document.Node = null;
            }

            return null;
        }

        // Returns an ConfiguratorDocument with its client set according to the node.
        // If there the document is already present, then the document or its parent get returned, that means it is not null.
        // If the document didn't exist previously, a new document is created wth its client. In this case the document also can't be null.
        // If its node type is null it is not possible to create a client set according to the node type.
        // In this case we return null.
        private static ConfiguratorDocument? GetDocument(IConfiguratorTreeNode node)
        {
            ConfiguratorDocument? result;

            // An open document showing this node wins over the cache and over creating a new one.
            if ((result =
                (from doc in m_dockManager.DocumentManager.Documents.OfType<ConfiguratorDocument>()
                    where doc.Node == node
                    select doc).FirstOrDefault()) != null)
            {
                return result;
            }

            string documentTypeKey = node.DocumentTypeKey;

            // A node without a type key cannot be cached or reused, so no document is produced.
            if (documentTypeKey == null)
            {
                return null;
            }

            if (m_documentCache.ContainsKey(documentTypeKey))
            {
                result = m_documentCache[documentTypeKey];
                // Taken out of the cache so that one document instance is never handed to two
                // nodes.
                m_documentCache.Remove(documentTypeKey);
            }
            else
            {
                // A null client means this node type has no editor, and the result is null.
                ConfiguratorDocumentClientControl client = node.CreateDocumentClient();

                if (client != null)
                {
                    result = new ConfiguratorDocument(client);
                }
                else
                {
                    return null;
                }
            }

            result.Node = node;

            return result;
        }

        // Updates the DocumentViewStyle if necessary.
        // It will become visible as soon as one more than one document is visible.
        private static void UpdateDocumentViewStyle()
        {
            if (m_dockManager.DocumentStyle.DocumentViewStyle !=
                DocumentViewStyle.IDE)
            {
                DocumentViewStyle documentViewStyle;

                // The check runs only when the style is not IDE, so an IDE style set elsewhere is
                // kept.
                if (m_dockManager.DocumentManager.Documents.Length > 1 ||
                    IsActiveNodeSticky)
                {
                    // Tabs are shown for two or more documents, or for a single sticky one so it
                    // can be seen as pinned.
                    documentViewStyle = DocumentViewStyle.VS2005;
                }
                else
                {
                    documentViewStyle = DocumentViewStyle.Simple;
                }

                if (m_dockManager.DocumentStyle.DocumentViewStyle != documentViewStyle)
                {
                    m_dockManager.DocumentStyle.DocumentViewStyle = documentViewStyle;
                }
            }
        }

        /// <summary>
        /// Checks if node has an associated document
        /// </summary>
        /// <param name="node">The node to check</param>
        /// <returns>True if node has a document, otherwise false.</returns>
        private static bool ContainsDocument(IConfiguratorTreeNode node)
        {
            return
                (from doc in m_dockManager.DocumentManager.Documents.OfType<ConfiguratorDocument>()
                    where doc.Node == node
                    select doc).FirstOrDefault() != null;
        }

        /// <summary>
        /// Checks whether the DockManager was set or otherwise throws exception
        /// </summary>
        /// <exception cref="InvalidOperationException">DockManager is not set</exception>
        private static void CheckDockManager()
        {
            if (m_dockManager == null)
            {
                throw new InvalidOperationException(
                    "DockManager not set");
            }
        }

        /// <summary>
        /// Logs and raised the ActiveNodeChanging event
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">Event arguments</param>
        private static void OnDocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            // Raised only when the user closes the active document. Internal closes have already
            // raised the event themselves.
            if (!m_isInternalClosing
                && e.Document is ConfiguratorDocument closingDocument
                && closingDocument.Node == ActiveNode && ActiveNodeChanging != null)
            {
                ActiveNodeChanging(null, EventArgs.Empty);
            }
        }

        // Releases node resoures after the document was closed
        private static void OnDocumentClosed(object sender, DocumentEventArgs e)
        {
            ConfiguratorDocument? closedDoc = e.Document as ConfiguratorDocument;
            if (closedDoc != null)
            {
                // The node is detached before caching so a parked document does not hold on to its
                // node. IsSticky is cleared so a reused document never comes back pinned.
                closedDoc.Node = null;

                if (!m_documentCache.ContainsKey(closedDoc.DocumentTypeKey))
                {
                    closedDoc.IsSticky = false;
                    m_documentCache.Add(closedDoc.DocumentTypeKey, closedDoc);
                }
            }

            UpdateDocumentViewStyle();
        }

        /// <summary>
        /// Raised the ActiveNodeChanged event
        /// </summary>
        /// <param name="sender">The event source</param>
        /// <param name="e">Event arguments</param>
        private static void OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            // Activating raises ActiveNodeStickyChanged too, because the sticky state shown
            // depends on which document is active.
            if (ActiveNodeStickyChanged != null)
            {
                ActiveNodeStickyChanged(null, EventArgs.Empty);
            }

            if (ActiveNodeChanged != null)
            {
                ActiveNodeChanged(null, EventArgs.Empty);
            }
        }
    }
}
