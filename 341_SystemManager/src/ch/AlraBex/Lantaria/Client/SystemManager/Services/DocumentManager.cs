/*
 * Shows a set of panes as documents in a Nevron dock manager for the selected system manager
 * nodes, and keeps their controls alive between selections. ShowDocuments compares the requested
 * descriptors with the Tag of each open document. If they match, it only pushes the new nodes into
 * the open panes. Otherwise CloseDocuments parks the open documents in a cache and ShowDocuments
 * reopens documents in SortIndex order, taking cached ones where it can and creating the rest.
 * Each pane's ConnectionLost is re-raised through this manager's own event. Every public method
 * except Dispose first checks that DockManager has been set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.UI.WinForm.Docking;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Services
{
    internal class DocumentManager : IDisposable
    {
        #region Constants

        /// <summary>
        /// Passed as the image index of every document this class creates.
        /// </summary>
        private const int NONE_IMAGE_INDEX = -1;

        #endregion

        #region Fields

        /// <summary>
        /// Filled by CloseDocuments under each pane's PaneType and looked up and emptied by
        /// ShowDocuments under the descriptor.
        /// </summary>
        private readonly Dictionary<IPaneDescriptor, NUIDocument> m_documentCache = new Dictionary<IPaneDescriptor, NUIDocument>();

        private NDockManager m_dockManager;

        #endregion

        #region Events

        public event EventHandler<EventArgs<ISystemManagerNode>> ConnectionLost;

        #endregion

        #region Public Properties

        public NDockManager DockManager
        {
            get { return m_dockManager; }
            set
            {
                if (m_dockManager != value)
                {
                    m_dockManager = value;

                    if (m_dockManager != null)
                    {
                        // this manager only supports the DocumentViewStyle.None and DocumentViewStyle.Native values of the DocumentViewStyle
                        // and handles the tabbed style upon need on the fly
                        m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.None;
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null panes array throws ArgumentNullException, and an empty one just closes every
        /// document. For example, a request for A with SortIndex 2 and B with SortIndex 1 opens B
        /// first and makes it the active document.
        /// </summary>
        public void ShowDocuments(IPaneDescriptor[] panes, ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode[] nodes)
        {
            if (panes == null)
            {
                throw new ArgumentNullException("panes");
            }

            CheckDockManager();

            if (panes.Length == 0)
            {
                CloseDocuments();
            }
            else if (!AreCurrentDocuments(panes))
            {
                // Closing first moves the current documents into the cache, so the loop below can
                // reuse them instead of creating new panes.
                CloseDocuments();
                UpdateDocumentViewStyle(panes.Length);

                var first = true;
                NUIDocument firstDocument = null;

                // The first document in SortIndex order becomes the active one once the loop ends.
                foreach (var pane in panes.OrderBy(p => p.SortIndex))
                {
                    NUIDocument document;

                    if (m_documentCache.TryGetValue(pane, out document))
                    {
                        var client = (SystemManagerNodePane)document.Client;

                        // A cached document still carries the handler from its earlier showing, so
                        // it is removed here and added back below, leaving exactly one.
                        client.ConnectionLost -= OnConnectionLost;
                        m_documentCache.Remove(pane);
                    }
                    else
                    {
                        // The new pane fills its document, and the Tag keeps the descriptor so
                        // AreCurrentDocuments can compare it later.
                        var client = pane.CreateInstance();
                        client.Dock = System.Windows.Forms.DockStyle.Fill;

                        document = new NUIDocument(client.Text, NONE_IMAGE_INDEX, client)
                        {
                            Tag = pane
                        };
                    }

                    m_dockManager.DocumentManager.AddDocument(document);

                    var systemManagerNodePane = (SystemManagerNodePane)document.Client;

                    systemManagerNodePane.ConnectionLost += OnConnectionLost;
                    systemManagerNodePane.SystemManagerNodes = nodes;

                    if (first)
                    {
                        firstDocument = document;
                        first = false;
                    }
                }

                if (firstDocument != null)
                {
                    m_dockManager.DocumentManager.ActiveDocument = firstDocument;
                }
            }
            else
            {
                // Same descriptors in the same order: the documents are left open and only receive
                // the new nodes.
                m_dockManager.DocumentManager.Documents.ForEach(d => ((SystemManagerNodePane)d.Client).SystemManagerNodes = nodes);
            }
        }

        /// <summary>
        /// Asks every open pane to refresh its content; cached panes are not touched.
        /// </summary>
        public void UpdateDocuments()
        {
            CheckDockManager();

            m_dockManager.DocumentManager.Documents.ForEach(d => ((SystemManagerNodePane)d.Client).UpdateContent());
        }

        /// <summary>
        /// Clears each pane's nodes and caches the document under its PaneType, then closes all
        /// documents. A second document with a PaneType that is already cached is closed without
        /// being cached.
        /// </summary>
        public void CloseDocuments()
        {
            CheckDockManager();

            foreach (NUIDocument document in m_dockManager.DocumentManager.Documents)
            {
                var client = (SystemManagerNodePane)document.Client;

                client.SystemManagerNodes = new ISystemManagerNode[0];

                if (!m_documentCache.ContainsKey(client.PaneType))
                {
                    m_documentCache.Add(client.PaneType, document);
                }
            }

            m_dockManager.DocumentManager.CloseAllDocuments();
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Disposes the pane controls of both the open and the cached documents.
        /// </summary>
        public void Dispose()
        {
            foreach (SystemManagerNodePane control in m_dockManager.DocumentManager.Documents.Select(d => d.Client).OfType<SystemManagerNodePane>())
            {
                control.Dispose();
            }

            foreach (SystemManagerNodePane control in m_documentCache.Values.Select(d => d.Client).OfType<SystemManagerNodePane>())
            {
                control.Dispose();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing while the style is Native. Otherwise it picks Tabbed for more than one
        /// document and None for one or zero, so a count of 3 gives Tabbed and a count of 1 gives
        /// None.
        /// </summary>
        private void UpdateDocumentViewStyle(int documentCount)
        {
            if (m_dockManager.DocumentStyle.DocumentViewStyle != DocumentViewStyle.Native)
            {
                m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.Tabbed;

                DocumentViewStyle newStyle = (documentCount > 1) ? DocumentViewStyle.Tabbed : DocumentViewStyle.None;

                if (m_dockManager.DocumentStyle.DocumentViewStyle != newStyle)
                {
                    m_dockManager.DocumentStyle.DocumentViewStyle = newStyle;
                }
            }
        }

        /// <summary>
        /// Compares position by position with the order of the Documents collection, which follows
        /// SortIndex. So a request for A, B while B, A is open counts as different and causes a
        /// rebuild.
        /// </summary>
        private bool AreCurrentDocuments(IPaneDescriptor[] panes)
        {
            var documentPanes = m_dockManager.DocumentManager.Documents.Select(d => (IPaneDescriptor)d.Tag).ToArray();

            if (documentPanes.Length == panes.Length)
            {
                for (int i = 0; i < documentPanes.Length; i++)
                {
                    if (!documentPanes[i].Equals(panes[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Throws InvalidOperationException when DockManager has not been set.
        /// </summary>
        private void CheckDockManager()
        {
            if (m_dockManager == null)
            {
                throw new InvalidOperationException("The DockManager is null.");
            }
        }

        /// <summary>
        /// Re-raises a pane's ConnectionLost with the pane as sender and the same event arguments.
        /// </summary>
        private void OnConnectionLost(object sender, EventArgs<ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode> e)
        {
            if (ConnectionLost != null)
            {
                ConnectionLost(sender, e);
            }
        }

        #endregion
    }
}
