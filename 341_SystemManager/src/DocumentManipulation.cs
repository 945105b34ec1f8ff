/*
 * Keeps a Nevron dock manager's document area in step with a list of pane descriptors and the
 * nodes those panes display. ShowDocuments rebuilds the open documents only when the requested
 * descriptors differ from the current ones, position by position. When it rebuilds, it reuses
 * documents that CloseDocuments stored in a cache instead of creating new pane instances. When
 * nothing differs, it only hands the new nodes to the open panes. Each shown pane's ConnectionLost
 * is forwarded through this class's own event. DockManager must be set before the public methods
 * are called, and Dispose disposes both open and cached panes.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Extensions;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal class DocumentManipulation : IDisposable
{
    #region Constants
    /// <summary>
    /// Image index given to every newly created document.
    /// </summary>
    private const int NONE_IMAGE_INDEX = -1;

    #endregion

    #region Events

    /// <summary>
    /// Raised whenever a pane shown by this class reports a lost connection; the sender is that
    /// pane, not this object.
    /// </summary>
    public event EventHandler<ch.AlraBex.Lantaria.EventArgs<ISystemManagerNode>> ConnectionLost;

    #endregion

    #region Public Properties

    #region DockManager

    public NDockManager DockManager
    {
        get { return m_dockManager; }
        // Assigning a new, non-null manager resets its view style to Standard; assigning the same
        // instance again changes nothing.
        set
        {
            if (m_dockManager != value)
            {
                m_dockManager = value;
                if (m_dockManager != null)
                {
                    m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.Standard;
                }
            }
        }
    }
    #endregion

    #endregion

    #region Public Methods

    #region ShowDocuments

    /// <summary>
    /// Throws on null panes and closes everything on an empty array. Otherwise documents are added
    /// in SortIndex order, so descriptors with SortIndex 2 and 1 end up with the second one added
    /// first and activated.
    /// </summary>
    public void ShowDocuments(IPaneDescriptor[] panes, ISystemManagerNode[] nodes)
    {
        if (panes == null)
        {
            throw new ArgumentNullException("panes");
        }

        CheckDockManager();
        if (panes.Length == 0)
        {
            CloseDocuments();
            return;
        }

        // Because the comparison is positional against the current document tags, the same
        // descriptors in another order still trigger a full rebuild.
        if (!AreCurrentDocuments(panes))
        {
            CloseDocuments();
            UpdateDocumentViewStyle(panes.Length);
            var firstDocument = true;
            NUIDocument documentToBeActivated = null;
            foreach (var pane in panes.OrderBy(p => p.SortIndex))
            {
                NUIDocument document;
                // A cached document is taken out of the cache and unsubscribed here, because it is
                // subscribed again below and would otherwise raise ConnectionLost twice.
                if (m_documentCache.TryGetValue(pane, out document))
                {
                    ((SystemManagerNodePane)document.Client).ConnectionLost -= OnConnectionLost;
                    m_documentCache.Remove(pane);
                }
                else
                {
                    var client = pane.CreateInstance();
                    client.Dock = DockStyle.Fill;
                    document = new NUIDocument(client.Text, NONE_IMAGE_INDEX, client) {Tag = pane};
                }
                m_dockManager.DocumentManager.AddDocument(document);
                ((SystemManagerNodePane)document.Client).ConnectionLost += OnConnectionLost;
                ((SystemManagerNodePane)document.Client).SystemManagerNodes = nodes;
                // Only the first document in sort order becomes the active one.
                if (firstDocument)
                {
                    documentToBeActivated = document;
                    firstDocument = false;
                }
            }
            if (documentToBeActivated != null)
            {
                m_dockManager.DocumentManager.ActiveDocument = documentToBeActivated;
            }

        }
        else
        {
            // The same panes are already shown, so only their nodes are replaced.
            m_dockManager.DocumentManager.Documents.ForEach(d =>((SystemManagerNodePane) d.Client).SystemManagerNodes = nodes);
        }
    }

    #endregion
    /// <summary>
    /// Asks every open pane to refresh its content without changing which panes are shown.
    /// </summary>
    public void UpdateDocuments()
    {
        CheckDockManager();
        m_dockManager.DocumentManager.Documents.ForEach(d => ((SystemManagerNodePane)d.Client).UpdateContent());
    }

    /// <summary>
    /// Empties each pane's nodes before parking it in the cache under its PaneType. An existing
    /// cache entry for that type is kept, not replaced. The documents are then closed but not
    /// disposed, so ShowDocuments can reuse them.
    /// </summary>
    public void CloseDocuments()
    {
        CheckDockManager();
        foreach (var childNUIDocument in m_dockManager.DocumentManager.Documents)
        {
            var pane = (SystemManagerNodePane)childNUIDocument.Client;
            pane.SystemManagerNodes = new ISystemManagerNode[0];
            if (!m_documentCache.ContainsKey(pane.PaneType))
            {
                m_documentCache.Add(pane.PaneType, childNUIDocument);
            }
        }
        m_dockManager.DocumentManager.CloseAllDocuments();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Leaves an MdiStandard style untouched. Otherwise it sets Layout, then switches to Standard
    /// for a single document: a count of 1 ends as Standard, and a count of 3 stays Layout.
    /// </summary>
    private void UpdateDocumentViewStyle(int documentCount)
    {
        if (m_dockManager.DocumentStyle.DocumentViewStyle != DocumentViewStyle.MdiStandard)
        {
            m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.Layout;
            var documentViewStyle = documentCount > 1 ? DocumentViewStyle.Layout : DocumentViewStyle.Standard;
            if (m_dockManager.DocumentStyle.DocumentViewStyle != documentViewStyle)
            {
                m_dockManager.DocumentStyle.DocumentViewStyle = documentViewStyle;
            }
        }
    }

    /// <summary>
    /// True only when both lists have the same length and each current document's tag equals the
    /// descriptor at the same index; current [A, B] against requested [B, A] gives false.
    /// </summary>
    private bool AreCurrentDocuments(IPaneDescriptor[] panes)
    {
        var currentPanes = m_dockManager.DocumentManager.Documents.Select(d => (IPaneDescriptor)(d.Tag)).ToArray();
        if (currentPanes.Length == panes.Length)
        {
            for (var i = 0; i < currentPanes.Length; i++)
            {
                if (!currentPanes[i].Equals(panes[i]))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    private void CheckDockManager()
    {
        if (m_dockManager == null)
        {
            throw new InvalidOperationException("DocumentManipulation_DockManagerMustBeSet");
        }
    }

    private void OnConnectionLost(object sender, ch.AlraBex.Lantaria.EventArgs<ISystemManagerNode> e)
    {
        if (ConnectionLost != null)
        {
            ConnectionLost(sender, e);
        }
    }

    #endregion

    #region IDisposable Members

    #region Public Methods

    /// <summary>
    /// Open documents and cached ones are held in separate places, so both sets of panes are
    /// disposed here.
    /// </summary>
    public void Dispose()
    {
        foreach (var control in m_dockManager.DocumentManager.Documents.Select(d=>d.Client).OfType<SystemManagerNodePane>())
        {
            control.Dispose();
        }
        foreach (var control in m_documentCache.Values.Select(d => d.Client).OfType<SystemManagerNodePane>())
        {
            control.Dispose();
        }
    }
    #endregion

    #endregion

    #region Fields
    private NDockManager m_dockManager;
    /// <summary>
    /// Documents closed by CloseDocuments, kept so their pane instances can be shown again without
    /// being recreated.
    /// </summary>
    private readonly Dictionary<IPaneDescriptor,NUIDocument> m_documentCache = new Dictionary<IPaneDescriptor, NUIDocument>();
    #endregion
}
