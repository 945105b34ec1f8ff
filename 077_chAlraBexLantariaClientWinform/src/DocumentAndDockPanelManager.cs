/*
 * Keeps a set of DevExpress document views keyed by Guid, one of which is current, and a
 * DockManager whose active panel it follows. Only the current view has its document events hooked,
 * and ChangeActiveView moves those hooks from one view to the next. Each view's last active
 * document is recorded, so it can be brought back when the user switches views. Calls can float or
 * dock the active document or dock panel, and can close and dispose documents while raising
 * removing and removed events. After most changes, the IsDisplayed flag is recomputed on the view
 * model of every docked document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using UserControl = System.Windows.Forms.UserControl;

namespace ch.AlraBex.Lantaria.Client.Winform
{
    /// <summary>
    /// Parameterless operations act on the view chosen by ChangeActiveView; until one is chosen,
    /// most of them return without effect or yield empty results.
    /// </summary>
    public class DocumentAndDockPanelManager : IDisposable
    {
        #region fields

        /// <summary>
        /// Source of the active dock panel; the ActivePanelChanged subscription made in the
        /// constructor is only removed in Dispose.
        /// </summary>
        private readonly DockManager _dockManager;
        /// <summary>
        /// Guid.Empty means no current view, so a view stored under Guid.Empty can never become
        /// current.
        /// </summary>
        private readonly Dictionary<Guid, BaseView> _views = new Dictionary<Guid, BaseView>();
        /// <summary>
        /// Holds one FloatingDocumentManager per view under the same key as _views; AddView creates
        /// it and RemoveView disposes it.
        /// </summary>
        private readonly Dictionary<Guid, FloatingDocumentManager> _floatingDocumentManagers = new Dictionary<Guid, FloatingDocumentManager>();
        /// <summary>
        /// A view may have no entry here or a null one; ChangeActiveView uses this to reselect the
        /// remembered tab when returning to a view.
        /// </summary>
        private readonly Dictionary<Guid, BaseDocument> _activeDocuments = new Dictionary<Guid, BaseDocument>();
        /// <summary>
        /// Taken by view add, remove and switch. Monitor locks are reentrant, so RemoveAllViews can
        /// call RemoveView, which can call ChangeActiveView, all under the same lock.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Guid.Empty until ChangeActiveView runs, and again after the current view is removed.
        /// </summary>
        private Guid _currentView;
        /// <summary>
        /// Holds either a docked Document or a non-floating DockPanel, whichever was activated
        /// last; SetActiveElementFloating uses it to choose between the two.
        /// </summary>
        private object _nonFloatingLastActiveObject;

        #endregion

        #region constructors

        /// <summary>
        /// Throws ArgumentNullException for a null manager and subscribes to its active panel
        /// changes at once.
        /// </summary>
        public DocumentAndDockPanelManager(DockManager dockManager)
        {
            _dockManager = dockManager ?? throw new ArgumentNullException("dockManager");
            _nonFloatingLastActiveObject = null;
            _dockManager.ActivePanelChanged += OnDockManagerActivePanelChanged;
        }

        #endregion

        #region event handling

        /// <summary>
        /// The argument can carry null, for example when ChangeActiveView selects a view with no
        /// recorded active document.
        /// </summary>
        public event EventHandler<ActiveBaseDocumentChangedEventArgs> ActiveDocumentChanged;
        public event Lantaria.EventHandler<DocumentAndDockPanelManager, EventArgs> ActiveViewChanged;
        public event EventHandler<ActivePanelChangedEventArgs> ActivePanelChanged;
        public event EventHandler<BaseDocumentAddedEventArgs> DocumentAdded;
        public event EventHandler<BaseDocumentRemovedEventArgs> DocumentRemoving;
        public event EventHandler<BaseDocumentRemovedEventArgs> DocumentRemoved;
        /// <summary>
        /// Listeners that set Cancel on the arguments stop the view from closing the document.
        /// </summary>
        public event EventHandler<BaseDocumentClosingEventArgs> DocumentClosing;

        #endregion

        #region public properties

        public bool IsFloatEnabled
        {
            // && binds tighter than ||, so this reads: valid view and (an active document, or a
            // docked active panel).
            get { return IsCurrentIdValid() && (_views[_currentView].ActiveDocument != null || _dockManager.ActivePanel != null && _dockManager.ActivePanel.Dock != DockingStyle.Float); }
        }

        public bool IsDockActiveDocumentEnabled
        {
             // Depends only on the current view's FloatingDocumentManager, not on the dock panels.
             get { return IsCurrentIdValid() && _floatingDocumentManagers[_currentView].ActiveDocument != null; }
        }

        public bool IsDockActiveDockPanelEnabled
        {
            // Independent of the current view: true only for a floating active panel, which
            // DockActiveDockPanel can dock.
            get
            {
                DockPanel panel = _dockManager.ActivePanel;
                return panel != null && panel.Dock == DockingStyle.Float;
            }
        }

        public BaseDocument ActiveDocument
        {
            // Returns null when no view is current or when that view has no recorded document.
            get
            {
                if (!IsCurrentIdValid() || !_activeDocuments.ContainsKey(_currentView))
                    return null;
                return _activeDocuments[_currentView];
            }
            // Ignored without a valid current view. Null is stored as well, which clears the
            // record. ActiveDocumentChanged fires even when the value is unchanged.
            set
            {
                if (!IsCurrentIdValid())
                    return;

                _activeDocuments[_currentView] = value;
                
                // The tab is activated only if the view's own active document differs, to avoid
                // re-activating a tab that is already selected.
                if (value != null && _currentView != Guid.Empty
                    && !Equals(_views[_currentView].ActiveDocument, value))
                {
                    ActivateCurrentTab(value);
                }
                
                NotifyActiveDocumentChanged(_activeDocuments[_currentView]);
                UpdateDisplayedDocuments();
            }
        }

        #endregion

        #region dis-/activation of floating document

        /// <summary>
        /// When true, activated docked tabs get a bold header font and deactivated ones go back to
        /// regular; changing it does not restyle headers already shown.
        /// </summary>
        public bool IsActiveTabbedDocumentHeaderFontBold { get; set; }

        #endregion

        #region views

        /// <summary>
        /// Does not make the view current. A guid already in use has its entries overwritten, and a
        /// new FloatingDocumentManager is created.
        /// </summary>
        public void AddView(Guid guid, BaseView view)
        {
            lock (_lock)
            {
                _views[guid] = view;
                _floatingDocumentManagers[guid] = new FloatingDocumentManager(view);
            }
            // Only docked documents present now are hooked; ToList takes a snapshot first. Later
            // additions are hooked in OnTabbedViewDocumentAdded while the view is current.
            foreach (var document in view.Documents.ToList().OfType<Document>())
                document.ParentChanged += OnDocumentParentChanged;
            UpdateDisplayedDocuments();
        }

        /// <summary>
        /// Attached only to the current view, so docking changes in other views do not refresh the
        /// displayed documents.
        /// </summary>
        private void OnViewEndDocking(object sender, DocumentEventArgs e)
        {
            UpdateDisplayedDocuments();
        }

        public void RemoveAllViews()
        {
            lock (_lock)
            {
                // The keys are copied with ToArray because RemoveView changes the dictionary
                // during the loop.
                foreach (var guid in _views.Keys.ToArray())
                {
                    RemoveView(guid);
                }
            }
        }

        /// <summary>
        /// An unknown guid is ignored. The documents are unhooked but not disposed, and the display
        /// refresh runs after the lock is released.
        /// </summary>
        public void RemoveView(Guid guid)
        {
            lock (_lock)
            {
                if (!_views.ContainsKey(guid))
                {
                    return;
                }

                // Switching to Guid.Empty detaches every handler from the view before it is
                // removed.
                if (guid == _currentView)
                    ChangeActiveView(Guid.Empty);

                foreach (var document in _views[guid].Documents.OfType<Document>())
                    document.ParentChanged -= OnDocumentParentChanged;

                _views.Remove(guid);
                _activeDocuments.Remove(guid);
                // The floating manager is disposed before its entry is dropped, so no view leaves
                // a live manager behind.
                _floatingDocumentManagers[guid].Dispose();
                _floatingDocumentManagers.Remove(guid);
            }
            UpdateDisplayedDocuments();
        }

        /// <summary>
        /// Records the document as the view's active one without activating its tab or raising
        /// ActiveDocumentChanged. Matching is by control reference over floating and docked
        /// documents; no match leaves the record unchanged.
        /// </summary>
        public void InitializeViewActiveDocument(Guid viewId, IDocument document)
        {
            if (_views.TryGetValue(viewId, out BaseView view))
            {
                var doc = GetAllDocumentsOfView(view).FirstOrDefault(d => d.Control == document);
                if (doc != null)
                {
                    _activeDocuments[viewId] = doc;
                    UpdateDisplayedDocuments();
                }
            }
        }

        /// <summary>
        /// Guid.Empty is accepted and simply detaches the current view; any other guid that is not
        /// registered leaves everything as it was.
        /// </summary>
        public void ChangeActiveView(Guid guid)
        {
            lock (_lock)
            {
                if (guid != Guid.Empty && !_views.ContainsKey(guid))
                {
                    return;
                }

                // Remove delegates of old view
                if (IsCurrentIdValid())
                {
                    _views[_currentView].DocumentActivated -= OnTabbedViewDocumentActivated;
                    _views[_currentView].DocumentDeactivated -= OnTabbedViewDocumentDeactivated;
                    _views[_currentView].DocumentClosing -= OnTabbedViewDocumentClosing;
                    _views[_currentView].DocumentClosed -= OnTabbedViewDocumentClosed;
                    _views[_currentView].DocumentAdded -= OnTabbedViewDocumentAdded;
                    _views[_currentView].EndDocking -= OnViewEndDocking;
                }

                // The switch happens between detaching and attaching, so no view is left with
                // these handlers once it stops being current.
                _currentView = guid;

                // Add delegates of new view
                BaseDocument activeDocument = null;
                if (_currentView != Guid.Empty)
                {
                    _views[_currentView].DocumentActivated += OnTabbedViewDocumentActivated;
                    _views[_currentView].DocumentDeactivated += OnTabbedViewDocumentDeactivated;
                    _views[_currentView].DocumentClosing += OnTabbedViewDocumentClosing;
                    _views[_currentView].DocumentClosed += OnTabbedViewDocumentClosed;
                    _views[_currentView].DocumentAdded += OnTabbedViewDocumentAdded;
                    _views[_currentView].EndDocking += OnViewEndDocking;
                    
                    _activeDocuments.TryGetValue(_currentView, out activeDocument);
                    // A recorded document takes precedence over the view's own active document
                    // when choosing the tab to reselect.
                    if (activeDocument != null)
                        ActivateCurrentTab(activeDocument.Control);
                    else if (_views[_currentView].ActiveDocument != null)
                        ActivateCurrentTab(_views[_currentView].ActiveDocument.Control);
                }

                // The view event comes first. activeDocument stays null when nothing was recorded,
                // so listeners then get null even if the view's own tab was activated above.
                NotifyActiveViewChanged();
                NotifyActiveDocumentChanged(activeDocument);
            }
            UpdateDisplayedDocuments();
        }

        /// <summary>
        /// Runs as a MonitoredTask and needs a current view, because the lookup is unguarded. For a
        /// TabbedView with an active document, every other document is activated and laid out in
        /// turn on the container control's thread, and then the original document is activated
        /// again.
        /// </summary>
        public void ForceInitializeActiveView()
        {
            MonitoredTask.ExecuteTask(() =>
            {
                var baseView = _views[_currentView];
                var tabbedView = baseView as TabbedView;
                if (tabbedView != null)
                {
                    var activeDocument = tabbedView.ActiveDocument;
                    if (activeDocument != null)
                    {
                        // Except excludes the active document, so it is activated only once, at
                        // the end.
                        foreach (var document in tabbedView.Documents.Except(new[] {activeDocument}))
                        {
                            if (document.Control != null)
                            {
                                tabbedView.Manager.ContainerControl.InvokeIfRequired(() =>
                                {
                                    tabbedView.ActivateDocument(document.Control);
                                    document.Control.EnsureCreateHandle();
                                    document.Control.PerformLayout();
                                });
                            }
                        }
                        tabbedView.Manager.ContainerControl.InvokeIfRequired(() => tabbedView.ActivateDocument(activeDocument.Control));
                    }
                }
            }, @"Initialization");
            
        }
        #endregion

        #region public functions

        /// <summary>
        /// Delegates to the current view's FloatingDocumentManager; nothing happens when no view is
        /// current.
        /// </summary>
        public void DockActiveDocument()
        {
            if (!IsCurrentIdValid())
                return;
            _floatingDocumentManagers[_currentView].DockActiveDocument();
        }

        public void SetActiveElementFloating()
        {
            if (!IsCurrentIdValid())
                return;

            BaseDocument activeDocument = _views[_currentView].ActiveDocument;
            // A floating active panel counts as none here, since it cannot be floated again.
            DockPanel activeDockingPanel = _dockManager.ActivePanel == null || _dockManager.ActivePanel.Dock == DockingStyle.Float ? null : _dockManager.ActivePanel;

            // deciding if we put a document or a docking panel to floating, deciding by taking the last active
            if (activeDocument != null && activeDockingPanel != null)
            {
                // Both a document and a docked panel are candidates. Whichever was activated last
                // while docked wins: a panel clicked after a tab is floated, not the tab.
                if (ReferenceEquals(activeDocument, _nonFloatingLastActiveObject))
                {
                    SetFloating(activeDocument);
                    return;
                }
                
                if (ReferenceEquals(activeDockingPanel, _nonFloatingLastActiveObject))
                {
                    SetFloating(activeDockingPanel);
                    return;
                }   
            }

            // If neither candidate matches the last-active object, for example because it was
            // cleared or points elsewhere, the document is preferred over the panel.
            if (activeDocument != null)
            {
                SetFloating(activeDocument);
                return;
            }

            if (activeDockingPanel != null)
            {
                SetFloating(activeDockingPanel); 
            }
        }

        /// <summary>
        /// Only a floating active panel is affected; it is always docked to the right edge.
        /// </summary>
        public void DockActiveDockPanel()
        {
            DockPanel activeDockingPanel = _dockManager.ActivePanel;
            if (activeDockingPanel == null || activeDockingPanel.Dock != DockingStyle.Float)
                return;
            activeDockingPanel.DockTo(DockingStyle.Right);
        }

        /// <summary>
        /// A null viewId means the current view. An unknown view gives an empty list. Otherwise the
        /// result is a snapshot of floating and docked documents.
        /// </summary>
        public IEnumerable<BaseDocument> GetAllDocuments(Guid? viewId = null)
        {
            if (viewId == null && !IsCurrentIdValid()
                || viewId != null && !_views.ContainsKey(viewId.Value))
            {
                return new List<BaseDocument>();
            }

            var view = viewId != null ? _views[viewId.Value] : _views[_currentView];
            return GetAllDocumentsOfView(view);
        }

        public IEnumerable<BaseDocument> GetAllDocumentsOfAllViews()
        {
            // SelectMany is deferred, so the views are read when the result is enumerated, not
            // when this is called.
            return _views.SelectMany(v => GetAllDocumentsOfView(v.Value));
        }

        public BaseDocument GetDocument(IDocument document)
        {
            // Searches only the current view, matching by control reference; returns null when
            // nothing matches.
            return GetAllDocuments().FirstOrDefault(d => d.Control == document);
        }

        public BaseDocument GetDocument(Guid viewId, IDocument document)
        {
            if (!_views.TryGetValue(viewId, out BaseView view))
            {
                return null;
            }

            return GetAllDocumentsOfView(view).FirstOrDefault(d => d.Control == document);
        }

        /// <summary>
        /// If the document is the one shown in a TabbedView group with several items, a
        /// neighbouring tab is selected before closing. The next tab is chosen, or the previous one
        /// when removing the last. Example: with 3 items, index 2 gives 1 and index 0 gives 1.
        /// </summary>
        public void RemoveDocument(BaseDocument document, Guid? viewId = null)
        {
            if (viewId == null && !IsCurrentIdValid()
                || viewId != null && !_views.ContainsKey(viewId.Value))
            {
                return;
            }

            var view = viewId != null ? _views[viewId.Value] : _views[_currentView];
            // Null when the view has never had an active document recorded.
            _activeDocuments.TryGetValue(viewId ?? _currentView, out BaseDocument currentDocument);

            var tabbedView = view as TabbedView;
            if (GetDisplayedDocuments().Contains(document) && tabbedView != null)
            {
                var documentGroup = tabbedView.DocumentGroups.FirstOrDefault(dg => dg.Items.ToArray().Contains(document));
                if (documentGroup != null && documentGroup.Items.Count > 1)
                {
                    var index = documentGroup.Items.IndexOf(document as Document);
                    var newIndex = index + 1 == documentGroup.Items.Count ? index - 1 : index + 1;
                    if (newIndex >= 0)
                    {
                        documentGroup.SetSelected(documentGroup.Items[newIndex]);
                        tabbedView.ActivateDocument(documentGroup.Items[newIndex].Control);
                        currentDocument = documentGroup.Items[newIndex];
                    }
                    // Stores the neighbour, or else the previously recorded document, which may be
                    // null if none was recorded.
                    _activeDocuments[viewId ?? _currentView] = currentDocument;
                }
            }

            // Closes the document through the controller and then disposes it; see
            // RemoveDocumentFromView for the order of events.
            RemoveDocumentFromView(view, document);

            UpdateDisplayedDocuments();
        }

        /// <summary>
        /// Every DocumentRemoving event fires before the collections are cleared; then, per
        /// document, DocumentRemoved fires and the document is disposed. The array snapshot keeps
        /// the documents reachable after Clear.
        /// </summary>
        public void RemoveAllDocuments(Guid? viewId = null)
        {
            if (viewId == null && !IsCurrentIdValid()
                || viewId != null && !_views.ContainsKey(viewId.Value))
            {
                return;
            }

            var view = viewId != null ? _views[viewId.Value] : _views[_currentView];
            var documents = GetAllDocumentsOfView(view).ToArray();

            foreach (BaseDocument document in documents)
            {
                NotifyDocumentRemoving(document);
            }
            view.Documents.Clear();
            view.FloatDocuments.Clear();
            foreach (BaseDocument document in documents)
            {
                NotifyDocumentRemoved(document);
                DisposeDocument(document);
            }
            UpdateDisplayedDocuments();
        }

        public void RemoveAllDocumentsOfAllViews()
        {
            // Acts on every view, but does nothing unless some view is current. Unlike
            // RemoveAllDocuments, it does not refresh the displayed documents afterwards.
            if (!IsCurrentIdValid())
                return;

            if (_views.Any())
            {

                var documents = GetAllDocumentsOfAllViews().ToArray();

                foreach (BaseDocument document in documents)
                {
                    NotifyDocumentRemoving(document);
                }

                foreach (BaseView view in _views.Values)
                {
                    view.Documents.Clear();
                    view.FloatDocuments.Clear();
                }

                foreach (BaseDocument document in documents)
                {
                    NotifyDocumentRemoved(document);
                    DisposeDocument(document);
                }
             }
            
        }

        #endregion

        #region dispose

        /// <summary>
        /// Removes every view, which disposes the floating managers but not the documents, then
        /// drops the dock manager subscription.
        /// </summary>
        public void Dispose()
        {
            foreach (var key in _views.Keys.ToList())
               RemoveView(key);
             
            if (_dockManager != null)
                _dockManager.ActivePanelChanged -= OnDockManagerActivePanelChanged;
        }

        #endregion

        #region private functions

        /// <summary>
        /// For a TabbedView without groups, this is a one-item array with its active document,
        /// which may be null; callers filter nulls. With groups, each non-empty group gives its
        /// selected document or its last item. Example: group A with B selected and group C with
        /// items [C1, C2] and none selected gives {B, C2}.
        /// </summary>
        private IEnumerable<BaseDocument> GetDisplayedDocuments()
        {
            if (!_views.ContainsKey(_currentView))
            {
                return Array.Empty<BaseDocument>();
            }

            BaseView view;
            lock (_lock)
            {
                view = _views[_currentView];
            }

            if (view is TabbedView tabbedView)
            {
                if (!tabbedView.DocumentGroups.Any())
                {
                    return new[] { tabbedView.ActiveDocument };
                }
                var arr = tabbedView.DocumentGroups
                    .Where(dg => dg.Items != null && dg.Items.Any())
                    .Select(dg => dg.SelectedDocument ?? dg.Items.LastOrDefault())
                    .ToArray();
                return arr;
            }

            // Views that are not tabbed count all their docked documents as displayed.
            return view.Documents.ToArray();
        }
        
        /// <summary>
        /// Walks the docked documents of all views, not only the current one, so documents of other
        /// views always get IsDisplayed false. Floating documents and controls that are not
        /// UserControls are not touched.
        /// </summary>
        private void UpdateDisplayedDocuments()
        {
            var displayedDocuments = GetDisplayedDocuments().Where(d => d != null && d.Control != null)
                                                            .Select(d => d.Control)
                                                            .OfType<IDocument>().ToArray();

            foreach (var document in _views.Values.SelectMany(v => v.Documents.Select(d => d.Control)).OfType<IDocument>())
            {
                var userControl = document as UserControl;
                if (userControl != null)
                {
                    // Invoke runs the update on the control's own thread and waits for it, so
                    // IsDisplayed is set before this method returns.
                    if (userControl.InvokeRequired)
                    {
                        userControl.Invoke(new Action(() =>
                        {
                            document.ViewModel.IsDisplayed = displayedDocuments.Contains(document);
                            userControl.Invalidate();
                            userControl.Update();
                            userControl.Refresh();
                        }));
                    }
                    else
                    {
                        document.ViewModel.IsDisplayed = displayedDocuments.Contains(document);
                        userControl.Invalidate();
                        userControl.Update();
                        userControl.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Order: Removing event, close, display refresh, Removed event, dispose. The closing
        /// handler is unhooked while closing; otherwise it would raise both events again and
        /// dispose the document a second time. The finally block re-hooks it even if Close throws.
        /// </summary>
        private void RemoveDocumentFromView(BaseView view, BaseDocument document)
        {
            NotifyDocumentRemoving(document);
            var handlerView = IsCurrentIdValid() ? _views[_currentView] : null;
            if (handlerView != null)
                handlerView.DocumentClosing -= OnTabbedViewDocumentClosing;
            try
            {
                view.Controller.Close(document);
            }
            finally
            {
                if (handlerView != null)
                    handlerView.DocumentClosing += OnTabbedViewDocumentClosing;
            }
            UpdateDisplayedDocuments();
            NotifyDocumentRemoved(document);
            DisposeDocument(document);
        }

        /// <summary>
        /// Null or already floating documents are ignored. Floating always goes through the current
        /// view's controller, whatever view owns the document.
        /// </summary>
        private void SetFloating(BaseDocument document)
        {
            if (document == null || document.IsFloating)
                return;

            if (_currentView != Guid.Empty && _views.ContainsKey(_currentView))
                _views[_currentView].Controller.Float(document);
        }

        /// <summary>
        /// Null or already floating panels are ignored.
        /// </summary>
        private static void SetFloating(DockPanel panel)
        {
            if (panel == null || panel.Dock == DockingStyle.Float)
                return;

            panel.MakeFloat();
        }

        private IEnumerable<BaseDocument> GetAllDocumentsOfView(BaseView view)
        {
            // Union drops documents found in both collections, lists floating ones first, and
            // ToList returns a snapshot.
            return view.FloatDocuments.Union(view.Documents).ToList();
        }

        private void NotifyActiveDocumentChanged(BaseDocument document)
        {
            // Like the other Notify helpers, this does nothing without subscribers and runs
            // listeners synchronously on the calling thread.
            ActiveDocumentChanged?.Invoke(this, new ActiveBaseDocumentChangedEventArgs(document));
        }

        private void NotifyActiveViewChanged()
        {
            ActiveViewChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDocumentClosing(BaseDocumentClosingEventArgs args)
        {
            DocumentClosing?.Invoke(this, args);
        }

        private void NotifyDocumentAdded(BaseDocument document)
        {
            DocumentAdded?.Invoke(this, new BaseDocumentAddedEventArgs(document));
        }

        private void NotifyDocumentRemoving(BaseDocument document)
        {
            DocumentRemoving?.Invoke(this, new BaseDocumentRemovedEventArgs(document));
        }

        private void NotifyDocumentRemoved(BaseDocument document)
        {
            DocumentRemoved?.Invoke(this, new BaseDocumentRemovedEventArgs(document));
        }

        private void NotifyActivePanelChanged(ActivePanelChangedEventArgs e)
        {
            ActivePanelChanged?.Invoke(this, e);
        }

        private void OnTabbedViewDocumentActivated(object sender, DocumentEventArgs e)
        {
            // Floating activations are ignored, so the recorded active document and the
            // last-active object follow only docked tabs.
            if (e.Document.IsFloating)
            {
                return;
            }

            ManageTabbedViewActivated(e.Document as Document);
        }

        private void ManageTabbedViewActivated(Document document)
        {
            // Throws for a document that is not a Document, since this only runs on activations in
            // the current view.
            if (document == null)
                throw new ArgumentNullException("document");
               

            if (IsActiveTabbedDocumentHeaderFontBold)
            {
                var actualHeaderFont = document.Appearance.Header.Font;
                var newFont = new Font(actualHeaderFont, FontStyle.Bold);
                document.Appearance.Header.Font = newFont;
            }

            // Recorded here so that SetActiveElementFloating can compare it with the dock panel
            // recorded by OnDockManagerActivePanelChanged.
            _nonFloatingLastActiveObject = document;

            _activeDocuments[_currentView] = document;

            // IsDisplayed is refreshed before listeners hear about the new active document.
            UpdateDisplayedDocuments();

            NotifyActiveDocumentChanged(document);
        }

        private void DisposeDocument(BaseDocument baseDocument)
        {
            // Unhooks ParentChanged before disposing so a disposed document no longer triggers
            // display refreshes.
            var document = baseDocument as Document;
            if (document != null)
                document.ParentChanged -= OnDocumentParentChanged;
            baseDocument.Dispose();
        }

        /// <summary>
        /// Moving a document between groups or containers changes what is shown, so the displayed
        /// set is recomputed.
        /// </summary>
        private void OnDocumentParentChanged(object sender, DocumentEventArgs e)
        {
            UpdateDisplayedDocuments();
        }

        /// <summary>
        /// Runs for every deactivation, floating ones included; documents without Appearance are
        /// skipped.
        /// </summary>
        private void OnTabbedViewDocumentDeactivated(object sender, DocumentEventArgs e)
        {
            // remove bold font
            if (IsActiveTabbedDocumentHeaderFontBold)
            {
                var document = e.Document as Document;
                if (document != null && document.Appearance != null)
                {
                    var oldHeaderFont = document.Appearance.Header.Font;
                    var newFont = new Font(oldHeaderFont, FontStyle.Regular);
                    document.Appearance.Header.Font = newFont;
                }
            }
        }

        /// <summary>
        /// False both before any view is selected and after the current view's guid has been
        /// removed from _views.
        /// </summary>
        private bool IsCurrentIdValid()
        {
            return _currentView != Guid.Empty &&
                _views.ContainsKey(_currentView);
        }

        private void OnDockManagerActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
        {
            var panel = e.Panel;
            if (panel != null)
            {
                // Follows ActiveChild down to the innermost panel, so a tab container resolves to
                // its selected tab panel.
                while (panel.ActiveChild != null)
                    panel = panel.ActiveChild;
            }
            // Only docked panels become the last-active object; floating ones cannot be floated
            // again.
            if (panel != null && panel.Dock != DockingStyle.Float)
            {
                _nonFloatingLastActiveObject = panel;
            }

            // Listeners get the resolved inner panel, while OldPanel is passed on unchanged.
            NotifyActivePanelChanged(new ActivePanelChangedEventArgs(panel, e.OldPanel));
        }
        
        /// <summary>
        /// Closing finishes after the document was already handled in OnTabbedViewDocumentClosing,
        /// so only the display is refreshed.
        /// </summary>
        private void OnTabbedViewDocumentClosed(object sender, DocumentEventArgs e)
        {
            UpdateDisplayedDocuments();
        }

        /// <summary>
        /// Handles closes started by the view itself. Closes made through RemoveDocumentFromView
        /// bypass this handler.
        /// </summary>
        private void OnTabbedViewDocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            if (e.Document == null)
                return;

            var args = new BaseDocumentClosingEventArgs(e.Document);
            NotifyDocumentClosing(args);
            
            // Cancel from any listener is copied to the view's event, which leaves the document
            // open and undisposed.
            if (args.Cancel)
            {
                e.Cancel = true;
                return;
            }
            
            bool notifyRemovalAndClosingEvents = IsCurrentIdValid();
            if (notifyRemovalAndClosingEvents)
                NotifyDocumentRemoving(e.Document);

            if (notifyRemovalAndClosingEvents)
                NotifyDocumentRemoved(e.Document);

            // Disposal happens inside the closing event, before the view has finished closing the
            // document.
            DisposeDocument(e.Document);
        }

        private void OnTabbedViewDocumentAdded(object sender, DocumentEventArgs e)
        {
            // Ignores documents that are not in the current view's floating or docked collections,
            // so DocumentAdded is raised only for the current view.
            if (!IsCurrentIdValid() || e.Document == null
                || !GetAllDocumentsOfView(_views[_currentView]).Contains(e.Document))
            {
                return;
            }

            if (e.Document is Document document)
                document.ParentChanged += OnDocumentParentChanged;

            // A newly added document is always brought to the front.
            ActivateCurrentTab(e.Document.Control);

            NotifyDocumentAdded(e.Document);
        }

        /// <summary>
        /// Activates through the view's controller using the document object.
        /// </summary>
        private void ActivateCurrentTab(BaseDocument document)
        {
            ActivateTab(() => _views[_currentView].Controller.Activate(document));
        }

        /// <summary>
        /// Activates by control through the view's ActivateDocument.
        /// </summary>
        private void ActivateCurrentTab(Control control)
        {
            ActivateTab(() => _views[_currentView].ActivateDocument(control));
        }

        /// <summary>
        /// Runs the action via InvokeIfRequired on the manager's container control, or else on its
        /// MDI parent. Throws NotSupportedException when the manager has neither, and refreshes the
        /// displayed documents after activation.
        /// </summary>
        private void ActivateTab(System.Action activateAction)
        {
            var manager = _views[_currentView].Manager;
            if (manager.ContainerControl != null)
            {
                manager.ContainerControl.InvokeIfRequired(activateAction);
            }
            else if (manager.MdiParent != null)
            {
                manager.MdiParent.InvokeIfRequired(activateAction);
            }
            else
            {
                throw new NotSupportedException("Currently only DocumentManager with a container control or MDI parent is supported.");
            }
            UpdateDisplayedDocuments();
        }
        #endregion
    }
}
