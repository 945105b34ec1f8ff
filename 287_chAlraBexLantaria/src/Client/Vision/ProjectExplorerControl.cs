/*
 * Shows a project's views and their documents in a DevExpress tree bound to a view model, and
 * turns tree events, context menus, keys and drag-and-drop into calls on that view model. The view
 * model drives the control through events: Initialized binds and expands the tree,
 * FilterTextChanged refilters it, the sort requests bracket BeginSort/EndSort, and
 * NodeAdded/NodeMoved refresh, expand or update the move buttons. Selection flows the other way:
 * each tree selection change is copied into the view model's SelectedNodes, which the delete,
 * rename, move and clipboard commands read. Cut, copy and paste move document models or views,
 * with their GUI states and layouts, through ClipboardHelper, and pasted items get fresh Guids and
 * unique names. SetExternalCommands is called once to merge shared Cut/Copy/Paste items into the
 * three popup menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Windows;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Client.Vision.Properties;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    /// <summary>
    /// Exposes its clipboard state through the base class's CanCut/CanCopy/CanPaste, which
    /// UpdateCliboardProperties recomputes from the view model after every selection, focus or
    /// clipboard change.
    /// </summary>
    public class ProjectExplorerControl : ClipboardEditableControl
    {
        #region Constants

        /// <summary>
        /// Insert positions for the external bar items, applied in ascending order so each index
        /// counts the items already inserted. In the project menu (NewView, Rename, CollapseAll,
        /// ExpandAll), Paste at 0 and LinkToNewDataSource at 3 give Paste, NewView, Rename,
        /// LinkToNewDataSource, CollapseAll, ExpandAll.
        /// </summary>
        private const int POPUPMENU_PROJECT_PASTE_INDEX = 0;
        private const int POPUPMENU_PROJECT_LINKTONEWDATASOURCE_INDEX = 3;
        /// <summary>
        /// In the view menu (Open, Delete, Rename, MoveUp, MoveDown), AddNewPlot at 1, then Cut at
        /// 2, Copy at 3 and Paste at 4 give Open, AddNewPlot, Cut, Copy, Paste, Delete, Rename,
        /// MoveUp, MoveDown.
        /// </summary>
        private const int POPUPMENU_VIEW_ADDNEWPLOT_INDEX = 1;
        private const int POPUPMENU_VIEW_CUT_INDEX = 2;
        private const int POPUPMENU_VIEW_COPY_INDEX = 3;
        private const int POPUPMENU_VIEW_PASTE_INDEX = 4;
        /// <summary>
        /// In the document menu (Clone, Delete, Rename, MoveUp, MoveDown), Cut at 1, Copy at 2 and
        /// Paste at 3 put the clipboard group right after Clone.
        /// </summary>
        private const int POPUPMENU_DOCUMENT_CUT_INDEX = 1;
        private const int POPUPMENU_DOCUMENT_COPY_INDEX = 2;
        private const int POPUPMENU_DOCUMENT_PASTE_INDEX = 3;
        /// <summary>
        /// Keys under which the two fixed icons are stored in m_stateImageList; they serve only to
        /// look up the indexes kept in m_viewImageIndex and m_projectImageIndex.
        /// </summary>
        private const string TREE_VIEW_IMAGE_KEY = "__TREE_VIEW_IMAGE_KEY__";
        private const string TREE_PROJECT_IMAGE_KEY = "__TREE_PROJECT_IMAGE_KEY__";

        #endregion

        #region Static fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("ProjectExplorerControl");

        #endregion

        #region Fields

        /// <summary>
        /// Single image list shared by the fixed view/project icons and the per-document-type icons
        /// that m_documentTypeImageIndexController puts into it; the tree uses it as its
        /// StateImageList.
        /// </summary>
        readonly ImageList m_stateImageList;
        /// <summary>
        /// Bar items owned by the host and set once by SetExternalCommands; they stay null until
        /// that call, and its once-only guard tests all of them except
        /// m_barItemLinkToNewDataSource.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem m_barSubItemAddNewPlot;
        private DevExpress.XtraBars.BarItem m_barItemCut;
        private DevExpress.XtraBars.BarItem m_barItemCopy;
        private DevExpress.XtraBars.BarItem m_barItemPaste;
        private DevExpress.XtraBars.BarItem m_barItemLinkToNewDataSource;
        /// <summary>
        /// Positions of the fixed icons in m_stateImageList, resolved by key right after each image
        /// is added.
        /// </summary>
        readonly int m_viewImageIndex;
        readonly int m_projectImageIndex;
        /// <summary>
        /// Maps each IDocumentType to an index in m_stateImageList, building its image as a Bitmap
        /// from the type's Icon.
        /// </summary>
        readonly ImageIndexController<IDocumentType> m_documentTypeImageIndexController;
        private ProjectExplorerControlViewModel m_viewModel;
        /// <summary>
        /// Lazily created by GetNodeFont from the first base font it sees and disposed in Dispose.
        /// </summary>
        private Font m_boldNodeFont;
        private Font m_regularNodeFont;

        #endregion

        #region Constructors

        /// <summary>
        /// Subscribes to the view model's FilterTextChanged, sort, NodeMoved and Initialized
        /// events; NodeAdded is hooked only later, in OnViewModelInitialized, once the tree is
        /// bound.
        /// </summary>
        public ProjectExplorerControl(ProjectExplorerControlViewModel projectExplorerControlViewModel)
        {
            // Has to run first: the tree and bar items it creates are used below when the state
            // image list is assigned.
            InitializeComponent();
            m_viewModel = projectExplorerControlViewModel;
            m_viewModel.FilterTextChanged += OnViewModelFilterTextChanged;
            m_viewModel.RequestBeginSort += OnViewModelRequestBeginSort;
            m_viewModel.RequestEndSort += OnViewModelRequestEndSort;
            m_viewModel.NodeMoved += OnTreeNodeMoved;
            m_viewModel.Initialized += OnViewModelInitialized;

            // 32-bit depth keeps the icons' alpha channel.
            m_stateImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            m_stateImageList.Images.Add(TREE_VIEW_IMAGE_KEY, Resources.modify_plot_layout);
            m_viewImageIndex = m_stateImageList.Images.IndexOfKey(TREE_VIEW_IMAGE_KEY);

            m_stateImageList.Images.Add(TREE_PROJECT_IMAGE_KEY, Resources.LantariaVision);
            m_projectImageIndex = m_stateImageList.Images.IndexOfKey(TREE_PROJECT_IMAGE_KEY);

            m_treeListProjectExplorer.StateImageList = m_stateImageList;

            // Shares m_stateImageList so document-type icons and the fixed icons are addressed by
            // the same index space in OnTreeListProjectExplorerGetStateImage.
            m_documentTypeImageIndexController = new ImageIndexController<IDocumentType>(m_stateImageList, dt => new Bitmap(dt.Icon));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only switches for the Move Up/Move Down buttons, set from the view model in
        /// UpdateMoveUpDownProperties.
        /// </summary>
        private bool CanMoveUp
        {
            set { m_barButtonItemMoveUp.Enabled = value; }
        }

        private bool CanMoveDown
        {
            set { m_barButtonItemMoveDown.Enabled = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unbinds the tree when a null project arrives while the view model still holds one; with
        /// a non-null project, or when both are null, nothing changes here.
        /// </summary>
        public void SetCoreProject(CoreProject coreProject, ProjectManager projectManager)
        {
            if(coreProject == null && m_viewModel.CoreProject != null)
            {
                m_treeListProjectExplorer.DataSource = null;
            }
        }

        /// <summary>
        /// Allows to define a way to get and set Plot&amp;Analysis layout for data views.
        /// </summary>
        public void SetLayoutOperationProvider(ILayoutOperationProvider layoutOperationProvider)
        {
            // Copying and cutting views call GetLayout on this provider directly, so it needs to
            // be set before those commands run; paste checks it for null before SetLayout.
            m_viewModel.LayoutOperationProvider = layoutOperationProvider;
        }

        /// <summary>
        /// Allows to get corresponding document for a document model (e.g. used when pasting
        /// from clipboard).
        /// </summary>
        public void SetDocumentSeriesProvider(IDocumentSeriesProvider documentSeriesProvider)
        {
            // Paste uses this to find the ISeriesDocument behind each pasted SeriesDocumentModel
            // so its saved GuiState can be restored; when it is null GUI states are not restored
            // for documents pasted into a view.
            m_viewModel.DocumentSeriesProvider = documentSeriesProvider;
        }

        /// <summary>
        /// Merges the host's clipboard, add-plot and link items into the three popup menus. Cut,
        /// copy and paste items are required; the link item is inserted only when non-null. A
        /// second call throws because the fields are already set.
        /// </summary>
        public void SetExternalCommands(DevExpress.XtraBars.BarSubItem barSubItemAddNewPlot, DevExpress.XtraBars.BarItem barItemCut, DevExpress.XtraBars.BarItem barItemCopy, DevExpress.XtraBars.BarItem barItemPaste, DevExpress.XtraBars.BarItem barItemLinkToNewDataSource)
        {
            if (barItemCut == null)
            {
                throw new ArgumentNullException("barItemCut");
            }

            if (barItemCopy == null)
            {
                throw new ArgumentNullException("barItemCopy");
            }

            if (barItemPaste == null)
            {
                throw new ArgumentNullException("barItemPaste");
            }

            // Once-only guard: inserting the same links again would duplicate the menu entries.
            if(m_barSubItemAddNewPlot != null || m_barItemCut != null || m_barItemCopy != null || m_barItemPaste != null)
            {
                throw new InvalidOperationException("External commands can only be set once");
            }

            // Makes the bar manager load the designer-defined menu links into ItemLinks first, so
            // the index-based inserts below land at the intended positions.
            m_barManager.ForceInitialize();

            m_barSubItemAddNewPlot = barSubItemAddNewPlot;
            m_barItemCut = barItemCut;
            m_barItemCopy = barItemCopy;
            m_barItemPaste = barItemPaste;
            m_barItemLinkToNewDataSource = barItemLinkToNewDataSource;

            m_popupMenuProject.ItemLinks.Insert(POPUPMENU_PROJECT_PASTE_INDEX, m_barItemPaste);
            if (m_barItemLinkToNewDataSource != null)
            {
                m_popupMenuProject.ItemLinks.Insert(POPUPMENU_PROJECT_LINKTONEWDATASOURCE_INDEX, m_barItemLinkToNewDataSource);
            }
            m_popupMenuView.ItemLinks.Insert(POPUPMENU_VIEW_ADDNEWPLOT_INDEX, m_barSubItemAddNewPlot);
            // BeginGroup draws a separator above Cut, setting the clipboard group apart from the
            // items before it.
            m_popupMenuView.ItemLinks.Insert(POPUPMENU_VIEW_CUT_INDEX, m_barItemCut).BeginGroup = true;
            m_popupMenuView.ItemLinks.Insert(POPUPMENU_VIEW_COPY_INDEX, m_barItemCopy);
            m_popupMenuView.ItemLinks.Insert(POPUPMENU_VIEW_PASTE_INDEX, m_barItemPaste);
            m_popupMenuDocument.ItemLinks.Insert(POPUPMENU_DOCUMENT_CUT_INDEX, m_barItemCut).BeginGroup = true;
            m_popupMenuDocument.ItemLinks.Insert(POPUPMENU_DOCUMENT_COPY_INDEX, m_barItemCopy);
            m_popupMenuDocument.ItemLinks.Insert(POPUPMENU_DOCUMENT_PASTE_INDEX, m_barItemPaste);
        }

        /// <summary>
        /// Captures what SetState needs to restore the tree: filter text, ids of selected, expanded
        /// and collapsed nodes, and the top visible row index. Expanded/collapsed ids come from the
        /// tree's records mapped back to TreeNodeViewModel; records of other types are dropped by
        /// OfType.
        /// </summary>
        public ProjectExplorerState GetState()
        {
            var selectedTreeNodeIds = m_viewModel.SelectedNodes.Select(n => n.Id);
            var expandedTreeNodeIds = m_treeListProjectExplorer.GetExpandedTreeListNodes().Select(n => m_treeListProjectExplorer.GetDataRecordByNode(n)).OfType<TreeNodeViewModel>().Select(n => n.Id);
            var collapsedTreeNodeIds = m_treeListProjectExplorer.GetCollapsedTreeListNodes().Select(n => m_treeListProjectExplorer.GetDataRecordByNode(n)).OfType<TreeNodeViewModel>().Select(n => n.Id);

            return new ProjectExplorerState(m_viewModel.FilterText, selectedTreeNodeIds, expandedTreeNodeIds, collapsedTreeNodeIds, m_treeListProjectExplorer.TopVisibleNodeIndex);
        }

        /// <summary>
        /// Restores a captured state: the filter is applied first, then expansion, selection and
        /// scroll position are set inside one BeginUpdate/EndUpdate so the tree repaints once.
        /// Nodes are matched by Id, and any exception is logged and swallowed so a stale state
        /// cannot stop the control.
        /// </summary>
        public void SetState(ProjectExplorerState state)
        {
            try
            {
                m_viewModel.FilterText = state.FilterText;
                m_treeListProjectExplorer.BeginUpdate();
                m_treeListProjectExplorer.SetExpandedTreeNodes<TreeNodeViewModel, Guid>(state.ExpandedTreeNodeIds, state.CollapsedTreeNodeIds, n => n.Id);
                m_treeListProjectExplorer.SetSelectedTreeNodes<TreeNodeViewModel, Guid>(state.SelectedTreeNodeIds, n => n.Id);
                m_treeListProjectExplorer.TopVisibleNodeIndex = state.TreeTopVisibleNodeIndex;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            finally
            {
                m_treeListProjectExplorer.EndUpdate();
            }
        }

        /// <summary>
        /// Clears the project explorer.
        /// </summary>
        public void Clear()
        {
            // Runs the view model's clear on the UI thread, posting it with BeginInvoke when
            // called from another thread.
            ExecuteInMainThread(new Action(m_viewModel.HandleClear));
        }

        /// <summary>Cuts currently selected nodes to the clipboard.</summary>
        public override void Cut()
        {
            CutToClipboard();
        }

        /// <summary>Copies currently selected nodes to the clipboard.</summary>
        public override void Copy()
        {
            CopyToClipboard();
        }

        /// <summary>Pastes nodes in the clipboard below the selected node.</summary>
        public override void Paste()
        {
            PasteFromClipboard();
        }

        /// <summary>
        /// Intercepts Delete before the tree sees it. Modifiers are masked off, so Shift+Delete
        /// (Keys.Delete | Keys.Shift, masked to Keys.Delete) also deletes. When the tree does not
        /// contain focus the key is reported unhandled without calling the base, so focused editors
        /// such as the search box keep their own Delete. Other keys go to the base; errors are
        /// logged and reported as unhandled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if ((keyData & Keys.KeyCode) == Keys.Delete)
                {
                    if (m_treeListProjectExplorer.ContainsFocus)
                    {
                        // Logs the names of everything selected, even though DeleteSelectedNodes
                        // only acts on view and document nodes.
                        var selectedNodeNames = m_viewModel.SelectedNodes.Select(n => n.Name).Cast<object>().ToArray();
                        UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(ProcessCmdKey), selectedNodeNames != null ? string.Join(", ", selectedNodeNames) : "");
                        DeleteSelectedNodes();
                        return true;
                    }
                    return false;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch(Exception ex)
            {
                _logger.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Makes the tree run its FilterNode event for every node again, which HandleTreeFilterNode
        /// answers from each record's Visible flag.
        /// </summary>
        private void UpdateFilterNode()
        {
            Action action = () =>
            {
                m_treeListProjectExplorer.BeginUpdate();
                m_treeListProjectExplorer.FilterNodes();
                m_treeListProjectExplorer.EndUpdate();
            };

            ExecuteInMainThread(action);
        }

        /// <summary>
        /// Combined with FocusTreeList this only focuses the tree when the filter text is empty: ""
        /// focuses, "abc" and null do nothing.
        /// </summary>
        private void ApplyFilter()
        {
            if (m_viewModel.FilterText != null)
            {
                FocusTreeList(m_viewModel.FilterText);
            }
        }

        /// <summary>
        /// Deletes the selected views and document models after a confirmation box; project nodes
        /// are ignored and an empty result returns without asking. With one node the message names
        /// it, otherwise a generic text is used. Views are deleted before documents, inside
        /// ExecuteTask.
        /// </summary>
        private void DeleteSelectedNodes()
        {
            // ToList<TreeNodeViewModel> widens the list type so document nodes can be appended to
            // the view nodes.
            var nodes = m_viewModel.SelectedNodes.OfType<ViewTreeNodeViewModel>().ToList<TreeNodeViewModel>();
            nodes.AddRange(m_viewModel.SelectedNodes.OfType<DocumentModelTreeNodeViewModel>());

            if (nodes.Any() == false)
                return;

            var message = nodes.Count == 1 ? String.Format(Resources.ProjectExplorer_DeleteTextOne, nodes.First().Name) : Resources.ProjectExplorer_DeleteTextSeveral;

            var msgBoxResult = LantariaMessageBox.ShowQuestionOkCancel(null, Resources.ProjectExplorer_DeleteTitle, message);
            if (msgBoxResult == DialogResult.OK)
            {
                this.ExecuteTask(() =>
                {
                    m_viewModel.DeleteViews(nodes.OfType<ViewTreeNodeViewModel>());
                    m_viewModel.DeleteDocuments(nodes.OfType<DocumentModelTreeNodeViewModel>());
                }, _logger, "Deleting nodes", true, null);
            }
        }

        /// <summary>
        /// Marshals to the UI thread because cut and paste call this from tasks run through
        /// ExecuteTask.
        /// </summary>
        private void UpdateCliboardProperties()
        {
            Action action = () =>
            {
                CanCut = m_viewModel.GetCanCut();
                CanCopy = m_viewModel.GetCanCopy();
                CanPaste = m_viewModel.GetCanPaste();
            };

            this.InvokeIfRequired(action);
        }

        private void UpdateMoveUpDownProperties()
        {
            Action action = () =>
            {
                CanMoveUp = m_viewModel.GetCanMoveUp();
                CanMoveDown = m_viewModel.GetCanMoveDown();
            };

            this.InvokeIfRequired(action);
        }

        /// <summary>
        /// Cuts either documents or views, never both: when any selected document has a model, only
        /// documents are cut even if views are selected too. The CanCut check throws
        /// InvalidOperationException, which is not an ApplicationException, so it ends in the
        /// general catch that logs and shows an error box; only ApplicationException is rethrown.
        /// </summary>
        public void CutToClipboard()
        {
            try
            {
                if (!CanCut)
                {
                    throw new InvalidOperationException("Cut to clipboard is called but CanCut is false.");
                }

                // Nodes without a model are skipped, so a selection of such nodes cuts nothing.
                var selectedDocumentNodes = m_viewModel.SelectedNodes.OfType<DocumentModelTreeNodeViewModel>().Where(n => n.DocumentModel != null);
                var selectedViewNodes = m_viewModel.SelectedNodes.OfType<ViewTreeNodeViewModel>().Where(n => n.DocumentsLayoutModel != null);

                if (selectedDocumentNodes.Any())
                {
                    OnCutNode(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>>(selectedDocumentNodes.Select(n => n.Name)));

                    CutDocuments(selectedDocumentNodes);
                }
                else if (selectedViewNodes.Any())
                {
                    OnCutNode(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>>(selectedViewNodes.Select(n => n.Name)));

                    CutViews(selectedViewNodes);
                }
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        /// <summary>
        /// Copies either documents or views, chosen by the type of the first selected node alone;
        /// in a mixed selection the other kind is ignored. Documents go to the clipboard as a
        /// DocumentModelGuiCollection with their GUI states, views as containers holding model,
        /// layout string and per-document GUI states. Errors follow the same catch rules as
        /// CutToClipboard.
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                if (!CanCopy)
                {
                    throw new InvalidOperationException("Copy to clipboard is called but CanCopy is false.");
                }

                if (m_viewModel.SelectedNodes.First() is DocumentModelTreeNodeViewModel)
                {
                    var selectedDocumentModels = m_viewModel.SelectedNodes.OfType<DocumentModelTreeNodeViewModel>().Select(n => n.DocumentModel).Where(d => d != null).ToArray();

                    // Returns before logging or touching the clipboard when none of the selected
                    // document nodes has a model.
                    if (!selectedDocumentModels.Any())
                    {
                        return;
                    }

                    OnCopiedNode(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>>(selectedDocumentModels.Select((dm => dm.Name))));

                    var documentModelCollection = new DocumentModelGuiCollection(m_viewModel.GetDocumentWithGuiState(selectedDocumentModels));

                    ClipboardHelper.CopyToClipboard(documentModelCollection);
                }
                else
                {
                    // Each container records the layout text from the provider and a GuiStates map
                    // keyed by document model Id, which paste later translates to the new Ids. The
                    // query is lazy and runs again for Any, the log and the collection.
                    var documentMods = m_viewModel.SelectedNodes.OfType<ViewTreeNodeViewModel>().Select(n => n.DocumentsLayoutModel).Where(d => d != null)
                                                                   .Select(n => new DocumentsLayoutModelContainer
                                                                  {
                                                                      Model= n,
                                                                      ViewLayout = m_viewModel.LayoutOperationProvider.GetLayout(n.Id),
                                                                      GuiStates = n.DocumentModels.ToDictionary(m => m.Id, m => m_viewModel.GetDocument(m as SeriesDocumentModel).GuiState)
                                                                  });

                    if (!documentMods.Any())
                    {
                        return;
                    }

                    OnCopiedNode(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>>(documentMods.Select(dvm => dvm.Model.Name)));

                    var documentsLayoutModelCollection = new DocumentsLayoutModelCollectionGeneric<DocumentsLayoutModelContainer>(documentMods);

                    ClipboardHelper.CopyToClipboard(documentsLayoutModelCollection);
                }

                // The clipboard now holds data, so CanPaste may have changed.
                UpdateCliboardProperties();
            }
            catch (ApplicationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        /// <summary>
        /// Runs the paste as a task; the task body marshals clipboard reads and GUI-state writes to
        /// the UI thread with InvokeIfRequired.
        /// </summary>
        private void PasteFromClipboard()
        {
            this.ExecuteTask(PasteFromClipboardTask, _logger, "Pasting from clipboard", true, null);
        }

        /// <summary>
        /// Paste target is picked by the first selected node: a view receives document models from
        /// the clipboard, a project receives whole views. With a document node first nothing is
        /// pasted, but an empty paste is still logged and the move buttons refreshed.
        /// </summary>
        private void PasteFromClipboardTask()
        {
            if (!CanPaste)
            {
                throw new InvalidOperationException("Paste from clipboard is called but CanPaste is false.");
            }

            // Read once so every pasted series model gets the same setting.
            var analysisParametersSupported = m_viewModel.AnalysisParametersSupported;

            var pastedNodeNames = new List<string>();
            if (m_viewModel.SelectedNodes.First() is ViewTreeNodeViewModel)
            {
                var documentModelCollection = m_viewModel.SelectedNodes.OfType<ViewTreeNodeViewModel>().First().DocumentsLayoutModel;

                DocumentModelGuiCollection documentModelCollection1 = null;
                // Clipboard access is done on the UI thread through InvokeIfRequired; a clipboard
                // without a DocumentModelGuiCollection yields null and nothing is pasted.
                Action action1 = () => documentModelCollection1 =
                    ClipboardHelper.GetFromClipboard<DocumentModelGuiCollection>();

                this.InvokeIfRequired(action1);

                if(documentModelCollection1 != null)
                {
                    foreach (DocumentModel documentMode in documentModelCollection1.DocumentModels)
                    {
                        // Rename the document models if there is already a model with the same name
                        var oldId = documentMode.Id;
                        // A new Id keeps the pasted copy distinct from the original it was copied
                        // from, which may still be in the project.
                        documentMode.Id = Guid.NewGuid();

                        // The name query is lazy over the target layout's DocumentModels and runs
                        // again on each Contains, so when that collection reflects models added in
                        // earlier iterations, two pasted models both called "Plot" are checked
                        // against each other's new names too.
                        var existingNames = documentModelCollection.DocumentModels.Select(d => d.Name);
                        if (existingNames.Contains(documentMode.Name))
                        {
                            documentMode.Name = NamingHelper.GetCopyName(documentMode.Name, existingNames);
                        }

                        // Must be done after potentially changing the name since it'll be used in naming
                        pastedNodeNames.Add(documentMode.Name);

                        if (documentMode is SeriesDocumentModel seriesDocumentModel)
                        {
                            // Done before the model joins the layout, so it is added with
                            // regenerated descriptors.
                            seriesDocumentModel.RegenerateSeriesIdsInDescriptors();
                        }

                        documentModelCollection.AddDocumentModel(documentMode);

                        if (documentMode is SeriesDocumentModel sdm)
                        {
                            // Here the flag is set after AddDocumentModel; in the project branch
                            // it is set before the layout is added.
                            sdm.SupportsAnalysisParameters = analysisParametersSupported;
                        }

                        ISeriesDocument document = null;
                        if (documentMode is SeriesDocumentModel && m_viewModel.DocumentSeriesProvider != null)
                        {
                            if (m_viewModel.DocumentSeriesProvider.TryGetCorrespondingDocument(documentMode as SeriesDocumentModel, out document))
                            {
                                // GuiStates is keyed by the model object itself, so the lookup
                                // works even though its Id was just replaced; the state is written
                                // on the UI thread.
                                if (documentModelCollection1.GuiStates.ContainsKey(documentMode))
                                {
                                    Func<GuiState> action = () => document.GuiState = documentModelCollection1.GuiStates[documentMode];

                                    this.InvokeIfRequired(action);
                                }
                            }
                        }
                    }
                }
            }
            else if (m_viewModel.SelectedNodes.First() is ProjectTreeNodeViewModel)
            {
                // Views are pasted into the project of the first selected project node.
                var coreProject = m_viewModel.SelectedNodes.OfType<ProjectTreeNodeViewModel>().First().CoreProject;

                DocumentsLayoutModelCollectionGeneric<DocumentsLayoutModelContainer> documentModelCollection = null;
                Action action = () => documentModelCollection = ClipboardHelper.GetFromClipboard<DocumentsLayoutModelCollectionGeneric<DocumentsLayoutModelContainer>>();

                this.InvokeIfRequired(action);

                if(documentModelCollection != null)
                {
                    foreach (DocumentsLayoutModelContainer documentsLayoutModelContainer in documentModelCollection)
                    {
                        // Remembered before Ids are rewritten, so it still refers to the old Id
                        // and is translated through old2New below.
                        Guid? activeModelId = documentsLayoutModelContainer.Model.ActiveDocumentModel == null ? new Guid?() : documentsLayoutModelContainer.Model.ActiveDocumentModel.Id;
                        // Maps every original Guid in this container, the layout's and each
                        // document's, to its replacement; used to rewrite the layout text, the
                        // active document and the GUI-state keys.
                        var old2New = new Dictionary<Guid, Guid>();
                        var oldId = documentsLayoutModelContainer.Model.Id;
                        documentsLayoutModelContainer.Model.Id = Guid.NewGuid();
                        old2New[oldId] = documentsLayoutModelContainer.Model.Id;

                        // Same lazy name check as in the view branch, here against the project's
                        // existing view names.
                        var existingNames = coreProject.DocumentsLayoutModels.Select(d => d.Name);
                        if (existingNames.Contains(documentsLayoutModelContainer.Model.Name))
                        {
                            documentsLayoutModelContainer.Model.Name = NamingHelper.GetCopyName(documentsLayoutModelContainer.Model.Name, existingNames);
                        }

                        // Must be done after potentially changing the name since it'll be used in naming
                        pastedNodeNames.Add(documentsLayoutModelContainer.Model.Name);

                        foreach (DocumentModel documentMode in documentsLayoutModelContainer.Model.DocumentModels)
                        {
                            oldId = documentMode.Id;
                            documentMode.Id = Guid.NewGuid();
                            old2New[oldId] = documentMode.Id;

                            if (documentMode is SeriesDocumentModel seriesDocumentModel)
                            {
                                seriesDocumentModel.RegenerateSeriesIdsInDescriptors();
                                seriesDocumentModel.SupportsAnalysisParameters = analysisParametersSupported;
                            }
                        }

                        // ViewLayout is plain text, so each old Guid is swapped for its new one by
                        // string replacement using Guid.ToString's default format; a layout
                        // written in another Guid format would keep the old Ids.
                        foreach (KeyValuePair<Guid, Guid> keyValuePair in old2New)
                        {
                            documentsLayoutModelContainer.ViewLayout = documentsLayoutModelContainer.ViewLayout.Replace(keyValuePair.Key.ToString(), keyValuePair.Value.ToString());
                        }

                        var model = documentsLayoutModelContainer.Model;

                        // A view that had no active document gets its first document as active; a
                        // view with no documents keeps none.
                        if (!activeModelId.HasValue)
                        {
                            if (model.DocumentModels.Any())
                            {
                                activeModelId = documentsLayoutModelContainer.Model.DocumentModels.First().Id;
                            }
                        }
                        else
                        {
                            activeModelId = old2New[activeModelId.Value];
                        }

                        // Added to the project before the active document is set and before the
                        // view becomes the project's active layout.
                        coreProject.AddDocumentsLayoutModel(model);

                        if (activeModelId.HasValue)
                        {
                            var documentModel =
                                model.DocumentModels.First(d => d.Id == activeModelId.Value);

                            // Clearing first means the final assignment is always a change from
                            // null, even if this model was already active.
                            model.ActiveDocumentModel = null;
                            model.ActiveDocumentModel = documentModel;
                        }

                        // Also required by the GUI-state loop below, which looks up documents in
                        // the project's ActiveDocumentsLayoutModel.
                        coreProject.ActiveDocumentsLayoutModel = model;

                        this.InvokeIfRequired(() =>
                        {
                            if (m_viewModel.LayoutOperationProvider != null)
                            {
                                m_viewModel.LayoutOperationProvider.SetLayout(model.Id, documentsLayoutModelContainer.ViewLayout);
                            }
                        });

                        // Containers built by CutViews set no GuiStates, so pasting cut views
                        // skips this loop; copied views restore each document's GUI state via its
                        // translated Id.
                        if (documentsLayoutModelContainer.GuiStates != null)
                        {
                            foreach (var state in documentsLayoutModelContainer.GuiStates)
                            {
                                var newId = old2New[state.Key];
                                var deviceView = coreProject.ActiveDocumentsLayoutModel.DocumentModels.First(d => d.Id == newId);
                                var view = m_viewModel.GetDocument(deviceView as SeriesDocumentModel);

                                this.InvokeIfRequired(() => { view.GuiState = state.Value; });
                            }
                        }
                    }
                }
            }

            // Logs the final, possibly renamed names collected above.
            OnPastedNode(this, new ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>>(pastedNodeNames));

            UpdateMoveUpDownProperties();
        }

        /// <summary>
        /// Puts the views with their layout text on the clipboard, then removes them in a task.
        /// Cutting as many views as the project has (or more) first runs CreateDefaultProject on
        /// the UI thread. Each view's parent must be a ProjectTreeNodeViewModel or the cast throws
        /// inside the task.
        /// </summary>
        private void CutViews(IEnumerable<ViewTreeNodeViewModel> viewNodes)
        {
            var documentsLayoutModels = new DocumentsLayoutModelCollectionGeneric<DocumentsLayoutModelContainer>(viewNodes.Select(n => new DocumentsLayoutModelContainer
            {
                Model = n.DocumentsLayoutModel,
                ViewLayout = m_viewModel.LayoutOperationProvider.GetLayout(n.DocumentsLayoutModel.Id)
            }));

            ClipboardHelper.CopyToClipboard(documentsLayoutModels);

            if (viewNodes.Count() >= m_viewModel.CoreProject.DocumentsLayoutModels.Count())
            {
                this.InvokeIfRequired(m_viewModel.CreateDefaultProject);
            }

            Action action = () =>
            {
                // ToList takes a snapshot so removals do not affect the sequence being iterated.
                foreach (var viewNode in viewNodes.ToList())
                {
                    var coreProject = ((ProjectTreeNodeViewModel)viewNode.ParentNode).CoreProject;
                    var documentsLayoutModel = viewNode.DocumentsLayoutModel;

                    coreProject.RemoveDocumentsLayoutModel(documentsLayoutModel);
                }

                UpdateCliboardProperties();
                UpdateMoveUpDownProperties();
            };

            this.ExecuteTask(action, _logger, "Cutting views", true, null);
        }

        /// <summary>
        /// GUI states are read before the removal task runs, while the documents still exist; each
        /// document is then removed from its parent view's layout.
        /// </summary>
        private void CutDocuments(IEnumerable<DocumentModelTreeNodeViewModel> documentNodes)
        {
            var selectedDocumentModels = documentNodes.Select(n => n.DocumentModel);

            var dictionary = m_viewModel.GetDocumentWithGuiState(selectedDocumentModels);
            var documentCollection = new DocumentModelGuiCollection(dictionary);

            ClipboardHelper.CopyToClipboard(documentCollection);

            Action action = () =>
            {
                foreach (var documentNode in documentNodes.ToList())
                {
                    var documentsLayout = documentNode.ParentViewNode.DocumentsLayoutModel;
                    var documentModel = documentNode.DocumentModel;

                    documentsLayout.RemoveDocumentModel(documentModel);
                }

                UpdateCliboardProperties();
                UpdateMoveUpDownProperties();
            };

            this.ExecuteTask(action, _logger, "Cutting documents", true, null);
        }

        /// <summary>
        /// Builds the logged action from the operation name, e.g. "Cut" becomes "Cut clipboard"
        /// under category "Clipboard" with names joined by ", ".
        /// </summary>
        private void LogCutCopyPasteNodes(string action, IEnumerable<string> nameList)
        {
            action += @" clipboard";
            UserActionLogger.Log("Clipboard", action, string.Join(", ", nameList));
        }

        /// <summary>
        /// Visibility comes from the view model's Visible flag; setting Handled stops the tree's
        /// own filter from overriding it. Records that are not TreeNodeViewModel keep the default
        /// filtering.
        /// </summary>
        private void HandleTreeFilterNode(FilterNodeEventArgs e)
        {
            var dataRecord = m_treeListProjectExplorer.GetDataRecordByNode(e.Node) as TreeNodeViewModel;

            // Do not filter if it is not our class (should not happen, safeguard)
            if (dataRecord == null)
                return;

            e.Node.Visible = dataRecord.Visible;
            e.Handled = true;
        }

        /// <summary>
        /// Only selected nodes with children are expanded, each with its whole subtree; ToArray
        /// fixes the set before the tree changes.
        /// </summary>
        private void ExpandAllSelectedTreeNodes()
        {
            foreach (var node in GetSelectedTreeListNodes().Where(n => n.HasChildren).ToArray())
            {
                node.ExpandAllRecursive();
            }
        }

        private void CollapseAllSelectedTreeNodes()
        {
            foreach (var node in GetSelectedTreeListNodes().Where(n => n.HasChildren).ToArray())
            {
                node.CollapseAllRecursive();
            }
        }

        /// <summary>
        /// Tree nodes in the tree's current selection, used both to push selection into the view
        /// model and for expand/collapse.
        /// </summary>
        private IEnumerable<TreeListNode> GetSelectedTreeListNodes()
        {
            return m_treeListProjectExplorer.Selection.OfType<TreeListNode>();
        }

        /// <summary>
        /// Opens the context menu for the node under a plain right click. A right click on an
        /// unselected node replaces the selection with it, while one on an already selected node
        /// keeps a multi-selection. The menu is chosen by record type; clicks outside a cell, with
        /// modifiers, or while the tree is not in its regular state do nothing.
        /// </summary>
        private void HandleTreeListMouseUp(MouseEventArgs e)
        {
            // Handle only right button click without any modifier keys pressed
            if (e.Button != MouseButtons.Right || Control.ModifierKeys != Keys.None || m_treeListProjectExplorer.State != TreeListState.Regular)
                return;

            // Focuses the tree first so menu commands act on it.
            m_treeListProjectExplorer.Select();

            var hitInfo = m_treeListProjectExplorer.CalcHitInfo(e.Location);
            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                var dataRecord = m_treeListProjectExplorer.GetDataRecordByNode(hitInfo.Node) as TreeNodeViewModel;

                if (dataRecord != null)
                {
                    if (hitInfo.Node != null && hitInfo.Node.Selected == false)
                    {
                        m_treeListProjectExplorer.Selection.Clear();
                        hitInfo.Node.Selected = true;
                        m_treeListProjectExplorer.FocusedNode = hitInfo.Node;
                    }

                    if (dataRecord is ProjectTreeNodeViewModel)
                    {
                        m_popupMenuProject.ShowPopup(Control.MousePosition);
                    }
                    else if (dataRecord is ViewTreeNodeViewModel)
                    {
                        // Add New Plot is enabled only when the clicked view is the project's
                        // active layout.
                        m_barSubItemAddNewPlot.Enabled = m_viewModel.CoreProject.ActiveDocumentsLayoutModel.Equals(((ViewTreeNodeViewModel)dataRecord).DocumentsLayoutModel);
                        m_popupMenuView.ShowPopup(Control.MousePosition);
                    }
                    else if (dataRecord is DocumentModelTreeNodeViewModel)
                    {
                        m_popupMenuDocument.ShowPopup(Control.MousePosition);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the dragged record from the TreeListNode placed in the drag data; other drag
        /// data yields null, which is passed on to CanMoveNode.
        /// </summary>
        private TreeNodeViewModel GetDragNode(DragEventArgs args)
        {
            var dragNode = args.Data.GetData(typeof(TreeListNode)) as TreeListNode;

            if (dragNode == null)
            {
                return null;
            }

            return m_treeListProjectExplorer.GetDataRecordByNode(dragNode) as TreeNodeViewModel;
        }

        /// <summary>
        /// Expects client coordinates; returns null when no node is under the point or its record
        /// is not a TreeNodeViewModel.
        /// </summary>
        private TreeNodeViewModel GetNodeAtPosition(Point point)
        {
            var node = m_treeListProjectExplorer.CalcHitInfo(point).Node;
            if (node == null)
            {
                return null;
            }

            return m_treeListProjectExplorer.GetDataRecordByNode(node) as TreeNodeViewModel;
        }

        /// <summary>
        /// Returns a tree node corresponding to the given ProjectExplorerTreeNode.
        /// </summary>
        private TreeListNode FindNode(TreeNodeViewModel projectExplorerTreeNode)
        {
            return FindNode(projectExplorerTreeNode, m_treeListProjectExplorer.Nodes);
        }

        private TreeListNode FindNode(TreeNodeViewModel projectExplorerTreeNode, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (m_treeListProjectExplorer.GetDataRecordByNode(node) == projectExplorerTreeNode)
                {
                    return node;
                }

                var childNode = FindNode(projectExplorerTreeNode, node.Nodes);
                if (childNode != null)
                {
                    return childNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Acts only for null or empty text, focusing the tree on the UI thread.
        /// </summary>
        private void FocusTreeList(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Action action = () =>
                {
                    m_treeListProjectExplorer.BeginUpdate();

                    m_treeListProjectExplorer.Focus();

                    m_treeListProjectExplorer.EndUpdate();
                };
                ExecuteInMainThread(action);
            }

        }

        /// <summary>
        /// Runs the action directly on the UI thread, otherwise posts it with BeginInvoke and
        /// returns at once. Only synchronous failures reach this catch; an exception inside a
        /// posted action surfaces later on the UI thread.
        /// </summary>
        private void ExecuteInMainThread(Action action)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        private void OnPastedNode(object sender, ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>> eventArgs)
        {
            LogCutCopyPasteNodes(@"Paste", eventArgs.Data);
        }

        private void OnCopiedNode(object sender, ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>> eventArgs)
        {
            LogCutCopyPasteNodes(@"Copy", eventArgs.Data);
        }

        private void OnCutNode(object sender, ch.AlraBex.Lantaria.EventArgs<IEnumerable<string>> eventArgs)
        {
            LogCutCopyPasteNodes(@"Cut", eventArgs.Data);
        }

        /// <summary>
        /// Pushes the search box text into the view model, whose FilterTextChanged then drives the
        /// filtering.
        /// </summary>
        private void OnSearchControlSearchTextChanged(string searchedText)
        {
            m_viewModel.FilterText = searchedText;
        }

        /// <summary>
        /// Binds the tree to the view model's root and expands everything on the UI thread.
        /// NodeAdded is removed before being added so a repeated Initialized still leaves one
        /// subscription: after two initializations OnTreeNodeAdded runs once per added node.
        /// </summary>
        private void OnViewModelInitialized(object sender, EventArgs e)
        {
            ExecuteInMainThread(() =>
            {
                m_treeListProjectExplorer.DataSource = m_viewModel.RootNode;
                m_treeListProjectExplorer.ExpandAll();
            });

            m_viewModel.NodeAdded -= OnTreeNodeAdded;
            m_viewModel.NodeAdded += OnTreeNodeAdded;
        }

        /// <summary>
        /// Sort requests from the view model bracket its reordering with the tree's
        /// BeginSort/EndSort.
        /// </summary>
        private void OnViewModelRequestBeginSort(object sender, EventArgs e)
        {
            m_treeListProjectExplorer.BeginSort();
        }

        private void OnViewModelRequestEndSort(object sender, EventArgs e)
        {
            m_treeListProjectExplorer.EndSort();
        }

        private void OnTreeNodeMoved(object sender,EventArgs e)
        {
            UpdateMoveUpDownProperties();
        }

        /// <summary>
        /// Refreshes the bound data so the new node exists in the tree, then expands its whole
        /// ancestor chain so it can be seen. For a document the chain starts at its parent view,
        /// for a view at the view itself; other node types expand nothing.
        /// </summary>
        private void OnTreeNodeAdded(object sender, TreeNodeViewModel node)
        {
            m_treeListProjectExplorer.RefreshDataSource();

            TreeNodeViewModel parentNode = null;
            if (node is DocumentModelTreeNodeViewModel)
            {
                parentNode = node.ParentNode;
            }
            else if (node is ViewTreeNodeViewModel)
            {
                parentNode = node;
            }

            ApplyFilter();

            if (parentNode != null)
            {
                for (var treeListNode = FindNode(parentNode); treeListNode != null; treeListNode = treeListNode.ParentNode)
                {
                    treeListNode.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Keeps the search box in step with the view model, then refilters once a root exists.
        /// </summary>
        private void OnViewModelFilterTextChanged(object sender, EventArgs e)
        {
            m_searchControl.Text = m_viewModel.FilterText;
            ApplyFilter();

            if ( m_viewModel.RootNode == null )
                return;

            UpdateFilterNode();
        }

        /// <summary>
        /// When a bound tree has a non-empty filter and no visible top-level node, paints a
        /// two-line "no matches" message at 1.5 times the tree font, centred in the empty area.
        /// With a 300-pixel high area and two 20-pixel lines, the first line starts 130 pixels down
        /// and the second at 150. In any other case the default drawing is kept.
        /// </summary>
        private void OnTreeCustomDrawEmptyArea(object sender, CustomDrawEmptyAreaEventArgs e)
        {
            if (m_treeListProjectExplorer.DataSource == null
               || m_treeListProjectExplorer.Nodes.Any(n => n.Visible) || string.IsNullOrEmpty(m_viewModel.FilterText))
            {
                e.Handled = false;
                return;
            }

            var largeFont = new Font(m_treeListProjectExplorer.Font.FontFamily, m_treeListProjectExplorer.Font.Size * 1.5f, m_treeListProjectExplorer.Font.Style);

            e.Graphics.FillRectangle(new SolidBrush(Color.White), e.Bounds);
            var line1Size = e.Graphics.MeasureString(Resources.ProjectExplorer_NoMatchesFound, largeFont);
            var line2Size = e.Graphics.MeasureString(Resources.ProjectExplorer_CheckFilterCriteria, largeFont);
            var y = e.Bounds.Y + (e.Bounds.Height - line1Size.Height - line2Size.Height) / 2.0f;
            e.Graphics.DrawString(Resources.ProjectExplorer_NoMatchesFound, largeFont, new SolidBrush(Color.Gray), e.Bounds.X + (e.Bounds.Width - line1Size.Width) / 2.0f, y);
            e.Graphics.DrawString(Resources.ProjectExplorer_CheckFilterCriteria, largeFont, new SolidBrush(Color.Gray), e.Bounds.X + (e.Bounds.Width - line2Size.Width) / 2.0f, y + line1Size.Height);
            e.Handled = true;
        }

        /// <summary>
        /// On the UI thread this runs synchronously, so Handled and Visible are set before the tree
        /// reads them.
        /// </summary>
        private void OnTreeFilterNode(object sender, FilterNodeEventArgs e)
        {
            ExecuteInMainThread(() => HandleTreeFilterNode(e));
        }

        /// <summary>
        /// Document nodes get their document type's icon, view and project nodes the fixed icons;
        /// later checks override the earlier one, and other records get -1.
        /// </summary>
        private void OnTreeListProjectExplorerGetStateImage(object sender, GetStateImageEventArgs e)
        {
            var treeNode = m_treeListProjectExplorer.GetDataRecordByNode(e.Node) as TreeNodeViewModel;
            if (treeNode != null)
            {
                e.NodeImageIndex = GetTreeListNodeImageIndex(treeNode);
            }

            if (m_treeListProjectExplorer.GetDataRecordByNode(e.Node) is ViewTreeNodeViewModel)
            {
                e.NodeImageIndex = m_viewImageIndex;
            }

            if (m_treeListProjectExplorer.GetDataRecordByNode(e.Node) is ProjectTreeNodeViewModel)
            {
                e.NodeImageIndex = m_projectImageIndex;
            }
        }

        /// <summary>
        /// Returns -1 for every node that is not a document node.
        /// </summary>
        private int GetTreeListNodeImageIndex(TreeNodeViewModel treeNode)
        {
            if (treeNode is DocumentModelTreeNodeViewModel)
            {
                var documentModelTreeNode = (DocumentModelTreeNodeViewModel)treeNode;
                return m_documentTypeImageIndexController.GetImageIndex(documentModelTreeNode.DocumentModel.Type);
            }
            return -1;
        }

        /// <summary>
        /// Bolds active nodes and draws the rest in regular style.
        /// </summary>
        private void OnTreeListProjectExplorerNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            var treeNode = m_treeListProjectExplorer.GetDataRecordByNode(e.Node) as TreeNodeViewModel;
            if (treeNode == null)
                return;

            e.Appearance.Font = GetNodeFont(e.Appearance.Font, treeNode.IsActive);
        }

        /// <summary>
        /// Each font is created from the first base font passed in and reused afterwards, so later
        /// base fonts only matter for a style not yet cached.
        /// </summary>
        private Font GetNodeFont(Font baseFont, bool bold)
        {
            if (bold)
            {
                return m_boldNodeFont ?? (m_boldNodeFont = new Font(baseFont, FontStyle.Bold));
            }
            return m_regularNodeFont ?? (m_regularNodeFont = new Font(baseFont, FontStyle.Regular));
        }

        private void OnTreeListProjectExplorerMouseUp(object sender, MouseEventArgs e)
        {
            HandleTreeListMouseUp(e);
        }

        /// <summary>
        /// Pushes the tree's selection into the view model as a list, logs the names joined by " +
        /// ", and refreshes clipboard and move button state.
        /// </summary>
        private void OnTreeListProjectExplorerSelectionChanged(object sender, EventArgs e)
        {
            m_viewModel.SelectedNodes = GetSelectedTreeListNodes()
                .Select(n => m_treeListProjectExplorer.GetDataRecordByNode(n)).OfType<TreeNodeViewModel>()
                .ToList();

            var selectedNodeNames = m_viewModel.SelectedNodes.Select(n => n.Name).Cast<object>().ToArray();
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnTreeListProjectExplorerSelectionChanged), selectedNodeNames != null ? string.Join(" + ", selectedNodeNames) : "");

            UpdateCliboardProperties();
            UpdateMoveUpDownProperties();
        }

        private void OnTreeListProjectExplorerFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateCliboardProperties();
            UpdateMoveUpDownProperties();
        }

        /// <summary>
        /// Converts the drag's screen coordinates to tree coordinates and allows Move only where
        /// the view model accepts source and target.
        /// </summary>
        private void OnTreeListProjectExplorerDragOver(object sender, DragEventArgs e)
        {
            var sourceNode = GetDragNode(e);
            var targetNode = GetNodeAtPosition(m_treeListProjectExplorer.PointToClient(new Point(e.X, e.Y)));

            e.Effect = m_viewModel.CanMoveNode(sourceNode, targetNode) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// The move itself is done by the view model; Effect is reset to None afterwards so the
        /// tree's own drop processing does not move the node again.
        /// </summary>
        private void OnTreeListProjectExplorerDragDrop(object sender, DragEventArgs e)
        {
            var sourceNode = GetDragNode(e);
            var targetNode = GetNodeAtPosition(m_treeListProjectExplorer.PointToClient(new Point(e.X, e.Y)));

            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnTreeListProjectExplorerDragDrop), sourceNode.Name, targetNode.Name);

            m_viewModel.MoveNode(sourceNode, targetNode);

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Dragging is refused while more than one node is selected; the view model's MoveNode
        /// takes a single source.
        /// </summary>
        private void OnTreeListProjectExplorerBeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            if (m_viewModel.SelectedNodes.Count() > 1)
            {
                e.CanDrag = false;
            }
        }

        /// <summary>
        /// Uses the same CanMoveNode test as DragOver to choose the drag image index, 1 when
        /// allowed and -1 otherwise.
        /// </summary>
        private void OnTreeListProjectExplorerCalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            var sourceNode = m_treeListProjectExplorer.GetDataRecordByNode(e.Node) as TreeNodeViewModel;
            var targetNode = GetNodeAtPosition(e.PtClient);
            e.ImageIndex = m_viewModel.CanMoveNode(sourceNode, targetNode) ? 1 : -1;
        }

        /// <summary>Renames the selected project.</summary>
        private void OnBarButtonItemProjectRenameItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog validates with the project-name pattern from MainForm; if the view model
            // rejects the new name a warning is shown and the old name stays.
            var renameDlg = new RenameDialog(m_viewModel.CoreProject.Name, MainForm.ProjectNameValidator.RegularExpression, MainForm.ProjectNameValidator.ErrorText);
            if (renameDlg.ShowDialog() == DialogResult.OK)
            {
                UserActionLogger.Log(nameof(ProjectExplorerControl), "ProjectRename", m_viewModel.CoreProject.Name, renameDlg.Name);

                if (!m_viewModel.ProjectNameController.TrySetProjectName(renameDlg.Name))
                {
                    LantariaMessageBox.ShowWarning(Resources.ProjectExplorerControl_ProjectRenameWarningMessage);
                }
            }
        }

        /// <summary>Collapses the selected nodes recursively.</summary>
        private void OnBarButtonItemProjectCollapseAllItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemProjectCollapseAllItemClick));
            ExecuteInMainThread(CollapseAllSelectedTreeNodes);
        }

        /// <summary>Expands the selected nodes recursively.</summary>
        private void OnBarButtonItemProjectExpandAllItemClick(System.Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemProjectExpandAllItemClick));
            ExecuteInMainThread(ExpandAllSelectedTreeNodes);
        }

        /// <summary>Renames the selected view.</summary>
        private void OnBarButtonItemViewRenameItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rename needs exactly one selected view; the dialog forbids the names of the
            // project's other views, so keeping the current name is allowed.
            var selectedViewNodes = m_viewModel.SelectedNodes.OfType<ViewTreeNodeViewModel>();

            if (selectedViewNodes.Count() != 1)
            {
                throw new InvalidOperationException("Rename was called but selected view node count is not one");
            }

            var documentsLayoutModel =  selectedViewNodes.Single().DocumentsLayoutModel;

            IEnumerable<string> restrictedViewNames =
                selectedViewNodes.Single().ProjectExplorerProjectTreeNode.CoreProject.DocumentsLayoutModels
                    .Where(dvm => !object.Equals(dvm, documentsLayoutModel))
                    .Select(dvm => dvm.Name);

            var renameDialog = new RenameDialog(documentsLayoutModel.Name, MainForm.ViewNameValidator.RegularExpression, MainForm.ViewNameValidator.ErrorText, restrictedViewNames, Resources.ViewRename_UniqueError);
            if (renameDialog.ShowDialog() == DialogResult.OK)
            {
                UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemViewRenameItemClick), documentsLayoutModel.Name, renameDialog.Name);

                m_viewModel.RenameSelectedNode(renameDialog.Name);
            }
        }

        private void OnPopupMenuDocumentPopup(object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnPopupMenuDocumentPopup));

            RefreshDocumentRename();
        }

        /// <summary>
        /// Enables Expand All when any node with children is collapsed and Collapse All when any
        /// node is expanded, checking every node in the tree.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            var nodes = new List<TreeListNode>();
            GetAllTreeNodes(m_treeListProjectExplorer.Nodes, nodes);
            m_barButtonItemProjectExpandAll.Enabled = nodes.Any(n => n.Expanded == false && n.HasChildren);
            m_barButtonItemProjectCollapseAll.Enabled = nodes.Any(n => n.Expanded);
        }

        /// <summary>
        /// Collects nodes level by level within each branch: all siblings are appended before
        /// recursing into each sibling's children.
        /// </summary>
        private void GetAllTreeNodes(TreeListNodes childNodes, List<TreeListNode> nodes)
        {
            var aChildNodes = childNodes as IEnumerable<TreeListNode>;
            nodes.AddRange(aChildNodes);

            foreach (var node in aChildNodes)
            {
                GetAllTreeNodes(node.Nodes, nodes);
            }
        }

        /// <summary>
        /// Rename and Open are enabled only for a single selected view.
        /// </summary>
        private void OnPopupMenuViewPopup(object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnPopupMenuViewPopup));

            var selectedViewNodes = m_viewModel.SelectedNodes.OfType<ViewTreeNodeViewModel>();

            m_barButtonItemViewRename.Enabled = selectedViewNodes.Count() == 1;
            m_barButtonItemOpen.Enabled = selectedViewNodes.Count() == 1;
        }

        /// <summary>
        /// Document rename is enabled only for a single selected document.
        /// </summary>
        private void RefreshDocumentRename()
        {
            var selectedDocumentTreeNodes = m_viewModel.SelectedNodes.OfType<DocumentModelTreeNodeViewModel>();

            m_barButtonItemDocumentRename.Enabled = (selectedDocumentTreeNodes.Count() == 1);
        }

        /// <summary>
        /// Clones each selected document inside one task; the selection query is evaluated when the
        /// task runs.
        /// </summary>
        private void OnBarButtonItemCreateNewCopyItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedDocumentTreeNodes = m_viewModel.SelectedNodes.OfType<DocumentModelTreeNodeViewModel>();
            var selectedNodeNames = selectedDocumentTreeNodes.Select(n => n.Name).Cast<object>().ToArray();
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemCreateNewCopyItemClick), selectedNodeNames != null ? string.Join(", ", selectedNodeNames) : "");
            
            this.ExecuteTask(() =>
            {
                foreach (var treeNode in selectedDocumentTreeNodes)
                {
                    m_viewModel.CloneDocument(treeNode);
                }
            }, _logger, "Cloning documents", true, null);
        }

        /// <summary>Renames the selected document.</summary>
        private void OnBarButtonItemDocumentRenameItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rename needs exactly one selected document; forbidden names are those of the other
            // documents in the same view, compared by reference so the document's own name stays
            // allowed.
            var selectedDocumentTreeNodes = m_viewModel.SelectedNodes.OfType<DocumentModelTreeNodeViewModel>();
            if (selectedDocumentTreeNodes.Count() != 1)
            {
                throw new InvalidOperationException("Rename was called but selected document node count is not one");
            }

            var documentsModel = selectedDocumentTreeNodes.Single().DocumentModel;

            var restrictedPlotNames = selectedDocumentTreeNodes.Single().ParentViewNode.DocumentsLayoutModel.DocumentModels
                .Where(dm => (dm != documentsModel)).Select(dm => dm.Name);

            var renameDialog = new RenameDialog(documentsModel.Name, MainForm.PlotNameValidator.RegularExpression, MainForm.PlotNameValidator.ErrorText, restrictedPlotNames, Resources.PlotRename_UniqueError);

            if (renameDialog.ShowDialog() == DialogResult.OK)
            {
                UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemDocumentRenameItemClick), documentsModel.Name, renameDialog.Name);
                m_viewModel.RenameSelectedDocument(renameDialog.Name);
            }
        }

        /// <summary>Delete the selected records.</summary>
        private void OnBarButtonItemDocumentDeleteItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedNodeNames = m_viewModel.SelectedNodes.Select(n => n.Name).Cast<object>().ToArray();
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemDocumentDeleteItemClick), selectedNodeNames != null ? string.Join(", ", selectedNodeNames) : "");
            DeleteSelectedNodes();
        }

        private void OnNewViewClick(Object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnNewViewClick));
            this.ExecuteTask(m_viewModel.CreateNewView, _logger, "Creating new view", true, null);
        }

        /// <summary>
        /// Enter changes the active document; Handled stops the tree from processing the key
        /// further.
        /// </summary>
        private void OnTreeListProjectExplorerKeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnTreeListProjectExplorerKeyDown));
                this.ExecuteTask(m_viewModel.ChangeActiveDocument, _logger, "Changing active document", true, null);
                e.Handled = true;
            }
        }

        private void OnTreeListProjectExplorerDoubleClick(Object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnTreeListProjectExplorerDoubleClick));
            this.ExecuteTask(m_viewModel.ChangeActiveDocument, _logger, "Changing active document", true, null);
        }

        /// <summary>
        /// Move Up/Down act only on a single selected node.
        /// </summary>
        private void OnBarButtonItemMoveUpClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_viewModel.SelectedNodes.Count() == 1)
            {
                var selectedNode = m_viewModel.SelectedNodes.First();
                UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemMoveUpClick), selectedNode.Name);
                m_viewModel.MoveUpNode(selectedNode);
            }
        }

        private void OnBarButtonItemMoveDownClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (m_viewModel.SelectedNodes.Count() == 1)
            {
                var selectedNode = m_viewModel.SelectedNodes.First();
                UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemMoveDownClick), selectedNode.Name);
                m_viewModel.MoveDownNode(selectedNode);
            }
        }

        private void OnBarButtonItemNewViewItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemNewViewItemClick));
            this.ExecuteTask(m_viewModel.CreateNewView, _logger, "Creating new view", true, null);
        }

        /// <summary>
        /// Opens the selected view as the active layout through the view model.
        /// </summary>
        private void OnBarButtonItemOpenItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(ProjectExplorerControl), nameof(OnBarButtonItemOpenItemClick));
            this.ExecuteTask(m_viewModel.ChangeActiveDocumentLayout, _logger, "Opening view", true, null);
        }

        /// <summary>
        /// Disposes designer components and the cached fonts, then unhooks FilterTextChanged and
        /// disposes the view model, which this control treats as its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                m_boldNodeFont?.Dispose();
                m_regularNodeFont?.Dispose();
            }

            if (m_viewModel != null)
            {
                m_viewModel.FilterTextChanged -= OnViewModelFilterTextChanged;
                m_viewModel.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Auto generated code


        /// <summary>
        /// Builds the tree, popup menus, bar manager, New View button and search box and wires
        /// their events. The tree has multi-select, single-node dragging and no expand on
        /// double-click, so double-click only changes the active document. The hidden PositionOrder
        /// column sorts ascending and fixes the sibling order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_treeListProjectExplorer = new DevExpress.XtraTreeList.TreeList();
            this.m_treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_treeListPositionOrder = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_popupMenuProject = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barButtonItemNewView = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemProjectRename = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemProjectCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemProjectExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_barButtonItemViewRename = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemDocumentRename = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemDocumentDelete = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemCreateNewCopy = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemOpen = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenuView = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupMenuDocument = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonNewView = new DevExpress.XtraEditors.SimpleButton();
            this.m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListProjectExplorer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuDocument)).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_treeListProjectExplorer
            // 
            this.m_treeListProjectExplorer.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_treeListProjectExplorer.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_treeListProjectExplorer.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_treeListProjectExplorer.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_treeListProjectExplorer.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_treeListProjectExplorer.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_treeListProjectExplorer.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_treeListProjectExplorer.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_treeListProjectExplorer.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_treeListColumnName,
            this.m_treeListPositionOrder});
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_treeListProjectExplorer, 2);
            this.m_treeListProjectExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeListProjectExplorer.KeyFieldName = "";
            this.m_treeListProjectExplorer.Location = new System.Drawing.Point(0, 29);
            this.m_treeListProjectExplorer.Margin = new System.Windows.Forms.Padding(0);
            this.m_treeListProjectExplorer.MinimumSize = new System.Drawing.Size(200, 0);
            this.m_treeListProjectExplorer.Name = "m_treeListProjectExplorer";
            this.m_treeListProjectExplorer.OptionsBehavior.AllowExpandOnDblClick = false;
            this.m_treeListProjectExplorer.OptionsMenu.ShowExpandCollapseItems = false;
            this.m_treeListProjectExplorer.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.m_treeListProjectExplorer.OptionsSelection.MultiSelect = true;
            this.m_treeListProjectExplorer.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.m_treeListProjectExplorer.OptionsView.ShowColumns = false;
            this.m_treeListProjectExplorer.OptionsView.ShowHorzLines = false;
            this.m_treeListProjectExplorer.OptionsView.ShowIndentAsRowStyle = true;
            this.m_treeListProjectExplorer.OptionsView.ShowIndicator = false;
            this.m_treeListProjectExplorer.OptionsView.ShowVertLines = false;
            this.m_treeListProjectExplorer.ParentFieldName = "";
            this.m_treeListProjectExplorer.Size = new System.Drawing.Size(243, 318);
            this.m_treeListProjectExplorer.TabIndex = 1;
            this.m_treeListProjectExplorer.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.OnTreeListProjectExplorerGetStateImage);
            this.m_treeListProjectExplorer.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnTreeListProjectExplorerNodeCellStyle);
            this.m_treeListProjectExplorer.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.OnTreeListProjectExplorerBeforeDragNode);
            this.m_treeListProjectExplorer.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnTreeListProjectExplorerFocusedNodeChanged);
            this.m_treeListProjectExplorer.SelectionChanged += new System.EventHandler(this.OnTreeListProjectExplorerSelectionChanged);
            this.m_treeListProjectExplorer.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.OnTreeListProjectExplorerCalcNodeDragImageIndex);
            this.m_treeListProjectExplorer.CustomDrawEmptyArea += new DevExpress.XtraTreeList.CustomDrawEmptyAreaEventHandler(this.OnTreeCustomDrawEmptyArea);
            this.m_treeListProjectExplorer.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnTreeFilterNode);
            this.m_treeListProjectExplorer.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnTreeListProjectExplorerDragDrop);
            this.m_treeListProjectExplorer.DragOver += new System.Windows.Forms.DragEventHandler(this.OnTreeListProjectExplorerDragOver);
            this.m_treeListProjectExplorer.DoubleClick += new System.EventHandler(this.OnTreeListProjectExplorerDoubleClick);
            this.m_treeListProjectExplorer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeListProjectExplorerKeyDown);
            this.m_treeListProjectExplorer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeListProjectExplorerMouseUp);
            // 
            // m_treeListColumnName
            // 
            this.m_treeListColumnName.Caption = "Name";
            this.m_treeListColumnName.FieldName = "Name";
            this.m_treeListColumnName.Name = "Column";
            this.m_treeListColumnName.OptionsColumn.AllowEdit = false;
            this.m_treeListColumnName.OptionsColumn.ReadOnly = true;
            this.m_treeListColumnName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.m_treeListColumnName.Visible = true;
            this.m_treeListColumnName.VisibleIndex = 0;
            this.m_treeListColumnName.Width = 241;
            // 
            // m_treeListPositionOrder
            // 
            this.m_treeListPositionOrder.Caption = "PositionOrder";
            this.m_treeListPositionOrder.FieldName = "PositionOrder";
            this.m_treeListPositionOrder.Name = "PositionOrder";
            this.m_treeListPositionOrder.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // m_popupMenuProject
            // 
            this.m_popupMenuProject.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemNewView),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemProjectRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemProjectCollapseAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemProjectExpandAll)});
            this.m_popupMenuProject.Manager = this.m_barManager;
            this.m_popupMenuProject.Name = "m_popupMenuProject";
            // 
            // m_barButtonItemNewView
            // 
            this.m_barButtonItemNewView.Caption = "New View";
            this.m_barButtonItemNewView.Id = 12;
            this.m_barButtonItemNewView.Name = "m_barButtonItemNewView";
            this.m_barButtonItemNewView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemNewViewItemClick);
            // 
            // m_barButtonItemProjectRename
            // 
            this.m_barButtonItemProjectRename.Caption = "Rename";
            this.m_barButtonItemProjectRename.Id = 0;
            this.m_barButtonItemProjectRename.Name = "m_barButtonItemProjectRename";
            this.m_barButtonItemProjectRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemProjectRenameItemClick);
            // 
            // m_barButtonItemProjectCollapseAll
            // 
            this.m_barButtonItemProjectCollapseAll.Caption = "Collapse All";
            this.m_barButtonItemProjectCollapseAll.Id = 1;
            this.m_barButtonItemProjectCollapseAll.Name = "m_barButtonItemProjectCollapseAll";
            this.m_barButtonItemProjectCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemProjectCollapseAllItemClick);
            // 
            // m_barButtonItemProjectExpandAll
            // 
            this.m_barButtonItemProjectExpandAll.Caption = "Expand All";
            this.m_barButtonItemProjectExpandAll.Id = 2;
            this.m_barButtonItemProjectExpandAll.Name = "m_barButtonItemProjectExpandAll";
            this.m_barButtonItemProjectExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemProjectExpandAllItemClick);
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemProjectRename,
            this.m_barButtonItemProjectCollapseAll,
            this.m_barButtonItemProjectExpandAll,
            this.m_barButtonItemViewRename,
            this.m_barButtonItemDocumentRename,
            this.m_barButtonItemDocumentDelete,
            this.m_barButtonItemCreateNewCopy,
            this.m_barButtonItemMoveUp,
            this.m_barButtonItemMoveDown,
            this.m_barButtonItemNewView,
            this.m_barButtonItemOpen});
            this.m_barManager.MaxItemId = 14;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(243, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 347);
            this.barDockControlBottom.Size = new System.Drawing.Size(243, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 347);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(243, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 347);
            // 
            // m_barButtonItemViewRename
            // 
            this.m_barButtonItemViewRename.Caption = "Rename";
            this.m_barButtonItemViewRename.Id = 3;
            this.m_barButtonItemViewRename.Name = "m_barButtonItemViewRename";
            this.m_barButtonItemViewRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemViewRenameItemClick);
            // 
            // m_barButtonItemDocumentRename
            // 
            this.m_barButtonItemDocumentRename.Caption = "Rename";
            this.m_barButtonItemDocumentRename.Id = 4;
            this.m_barButtonItemDocumentRename.Name = "m_barButtonItemDocumentRename";
            this.m_barButtonItemDocumentRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemDocumentRenameItemClick);
            // 
            // m_barButtonItemDocumentDelete
            // 
            this.m_barButtonItemDocumentDelete.Caption = "Delete";
            this.m_barButtonItemDocumentDelete.Id = 5;
            this.m_barButtonItemDocumentDelete.Name = "m_barButtonItemDocumentDelete";
            this.m_barButtonItemDocumentDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemDocumentDeleteItemClick);
            // 
            // m_barButtonItemCreateNewCopy
            // 
            this.m_barButtonItemCreateNewCopy.Caption = "Clone";
            this.m_barButtonItemCreateNewCopy.Id = 6;
            this.m_barButtonItemCreateNewCopy.Name = "m_barButtonItemCreateNewCopy";
            this.m_barButtonItemCreateNewCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemCreateNewCopyItemClick);
            // 
            // m_barButtonItemMoveUp
            // 
            this.m_barButtonItemMoveUp.Caption = "Move Up";
            this.m_barButtonItemMoveUp.Id = 10;
            this.m_barButtonItemMoveUp.Name = "m_barButtonItemMoveUp";
            this.m_barButtonItemMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemMoveUpClick);
            // 
            // m_barButtonItemMoveDown
            // 
            this.m_barButtonItemMoveDown.Caption = "Move Down";
            this.m_barButtonItemMoveDown.Id = 11;
            this.m_barButtonItemMoveDown.Name = "m_barButtonItemMoveDown";
            this.m_barButtonItemMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemMoveDownClick);
            // 
            // m_barButtonItemOpen
            // 
            this.m_barButtonItemOpen.Caption = "Open";
            this.m_barButtonItemOpen.Id = 13;
            this.m_barButtonItemOpen.Name = "m_barButtonItemOpen";
            this.m_barButtonItemOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemOpenItemClick);
            // 
            // m_popupMenuView
            // 
            this.m_popupMenuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemOpen, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDocumentDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemViewRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemMoveDown)});
            this.m_popupMenuView.Manager = this.m_barManager;
            this.m_popupMenuView.Name = "m_popupMenuView";
            this.m_popupMenuView.Popup += new System.EventHandler(this.OnPopupMenuViewPopup);
            // 
            // m_popupMenuDocument
            // 
            this.m_popupMenuDocument.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemCreateNewCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDocumentDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemDocumentRename), 
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemMoveUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemMoveDown)});
            this.m_popupMenuDocument.Manager = this.m_barManager;
            this.m_popupMenuDocument.Name = "m_popupMenuDocument";
            this.m_popupMenuDocument.Popup += new System.EventHandler(this.OnPopupMenuDocumentPopup);
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_treeListProjectExplorer, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_simpleButtonNewView, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_searchControl, 1, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(243, 347);
            this.m_tableLayoutPanelMain.TabIndex = 6;
            // 
            // m_simpleButtonAddView
            // 
            this.m_simpleButtonNewView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButtonNewView.Location = new System.Drawing.Point(3, 3);
            this.m_simpleButtonNewView.Name = "m_simpleButtonAddView";
            this.m_simpleButtonNewView.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonNewView.TabIndex = 2;
            this.m_simpleButtonNewView.Text = "New View";
            this.m_simpleButtonNewView.Click += new System.EventHandler(this.OnNewViewClick);
            // 
            // m_searchControl
            // 
            this.m_searchControl.AutoSize = true;
            this.m_searchControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_searchControl.EmptyValueText = "Search in name column";
            this.m_searchControl.Location = new System.Drawing.Point(84, 3);
            this.m_searchControl.Name = "m_searchControl";
            this.m_searchControl.Size = new System.Drawing.Size(156, 23);
            this.m_searchControl.TabIndex = 3;
            this.m_searchControl.SearchEditValueChanged += OnSearchControlSearchTextChanged;
            // 
            // ProjectExplorerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "ProjectExplorerControl";
            this.Size = new System.Drawing.Size(243, 347);
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListProjectExplorer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuDocument)).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList m_treeListProjectExplorer;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnName;
        private DevExpress.XtraBars.PopupMenu m_popupMenuProject;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemProjectRename;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemProjectCollapseAll;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemProjectExpandAll;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemViewRename;
        private DevExpress.XtraBars.PopupMenu m_popupMenuView;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemDocumentRename;
        private DevExpress.XtraBars.PopupMenu m_popupMenuDocument;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemDocumentDelete;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemCreateNewCopy;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonNewView;
        private ch.AlraBex.Lantaria.Controls.SearchControl m_searchControl;
        /// <summary>
        /// Hidden column whose ascending sort orders sibling nodes by each record's PositionOrder.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListPositionOrder;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemMoveUp;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemMoveDown;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemNewView;
        private DevExpress.XtraBars.BarButtonItem m_barButtonItemOpen;

        #endregion
    }
}
