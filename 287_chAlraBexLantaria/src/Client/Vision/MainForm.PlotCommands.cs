/*
 * Keeps the plot-related toolbars, menus and print buttons in step with the loaded project and the
 * active series document. It builds one bar button per plot document type and wires the hardware
 * and machinery configuration trees to their handlers. UpdateStatusbarToolbarsAndMenu is the
 * central refresh, and it calls the plot, plotting and print updaters in turn. Tree events are
 * added and removed in matched pairs, filter text is mirrored between the two trees, and
 * highlighted entity ids come from the series of the active document. Plot creation and assigning
 * data are forwarded to the main view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.XtraBars;
using ObvaFen;
using ObvaFen.Plot.Winform.Documents;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        #region Private Methods

        /// <summary>
        /// Enables and shows the plot bar only when the active document is a SeriesDocument with a
        /// model; the null-conditional makes a missing document count as no model. Enable state is
        /// set directly, while the dock and visibility changes go through InvokeIfRequired.
        /// </summary>
        private void UpdatePlotCommands()
        {
            SeriesDocument document = GetActiveDocument<SeriesDocument>();

            if (document ?.SeriesDocumentViewModel.SeriesDocumentModel != null )
            {
                SetBarItemsEnableState (m_barPlot, true) ;

                this.InvokeIfRequired(() =>
                {
                    // Column 1 for the plotting bar and column 2 for the plot bar fixes their
                    // order side by side whenever the plot bar is shown.
                    m_barPlotting.DockCol = 1;
                    m_barPlot.DockCol = 2;
                    m_barPlot.Visible = true;
                });
            }
            else
            {
                 SetBarItemsEnableState (m_barPlot, false) ;
                this.InvokeIfRequired(() =>
                {
                    // Only visibility is changed here; the dock columns keep their last values.
                    m_barPlot.Visible = false;
                });
            }
        }

        /// <summary>
        /// Groups the PlotType entries by GroupIndex in ascending key order and sorts each group by
        /// SortIndex. Each resulting button is registered with the bar manager and linked into both
        /// the plotting bar and the Add New Plot submenu. For example, two types in group 0 and one
        /// in group 1 give links A0, A1 | B0, with a separator before A0 and B0.
        /// </summary>
        private void InitializePlottingCommands()
        {
            foreach (var group in DocumentTypeManager.DocumentTypes.OfType<PlotType>().GroupBy(p => p.GroupIndex).OrderBy(p => p.Key))
            {
                // Reset for every group so only the first link of each group gets BeginGroup and a
                // separator in front of it.
                var first = true;

                foreach (var plotType in group.OrderBy(p => p.SortIndex).Select(CreatePlotTypeCommand))
                {

                    m_barManager.Items.Add(plotType);

                    m_barPlotting.AddItem(plotType).BeginGroup     = first;
                    m_barSubItemAddNewPlot.AddItem(plotType).BeginGroup = first;
                    first                           = false;
                }
               
            }

           
        }

        /// <summary>
        /// The button's caption is the plot type name, and its Tag holds the PlotType so the shared
        /// click handler can tell buttons apart. Id is GroupIndex times TOOLTIP_MAX_WIDTH plus
        /// SortIndex. Writing that constant as W, GroupIndex 2 with SortIndex 3 gives 2W+3. Ids
        /// stay distinct only while every SortIndex lies between 0 and W-1.
        /// </summary>
        private BarButtonItem CreatePlotTypeCommand(PlotType plotType)
        {
            var barItem = new BarButtonItem(m_barManager, plotType.Name)
            {
                ImageIndex = _documentTypeImageIndexController.GetImageIndex(plotType),
                Tag        = plotType,
                Id         = (plotType.GroupIndex * TOOLTIP_MAX_WIDTH) + plotType.SortIndex
            };

            // Every plot-type button uses this one handler.
            barItem.ItemClick += OnPlottingBarButtonItemClick;

            return barItem;
        }

        /// <summary>
        /// The Add New Plot submenu and every item on the plotting bar depend on the same
        /// condition: a UI project manager exists and the core manager holds a project.
        /// </summary>
        private void UpdatePlottingCommands()
        {
            m_barSubItemAddNewPlot.Enabled = _uiProjectManager != null && _mainViewModel.CoreManager.Project != null ;

            SetBarItemsEnableState (m_barPlotting, _uiProjectManager != null && _mainViewModel.CoreManager.Project != null) ;
        }

        /// <summary>
        /// Print preview, print and report share one flag. It needs a project manager, a project (a
        /// null CoreManager counts as no project) and an active series document with a model.
        /// </summary>
        private void UpdatePrintCommands()
        {
            SeriesDocument document = GetActiveDocument<SeriesDocument>();

            Boolean barButtonEnabled = _uiProjectManager != null && _mainViewModel.CoreManager?.Project != null && document ?.SeriesDocumentViewModel.SeriesDocumentModel != null ;
            m_barButtonItemPrintPreview.Enabled = barButtonEnabled;
            m_barButtonItemPrint.Enabled        = barButtonEnabled;
            m_barButtonItemReport.Enabled = barButtonEnabled ;
        }


        /// <summary>
        /// Refreshes every command group in a fixed order. ClearStatusBar runs last, after
        /// UpdateStatusBar, and the loading-data command is always refreshed with false here.
        /// </summary>
        private void UpdateStatusbarToolbarsAndMenu()
        {
            UpdateMainCommands();
            UpdatePauseResumeCommand();
            UpdateTimestampTimeZoneVisibility();
            UpdateFullScreeModeCommand();
            UpdatePlotCommands();
            UpdatePlottingCommands();
            UpdatePrintCommands();
            UpdateStatusBar();
            UpdateLoadingDataCommand(false);
            UpdateExportCommand();
            ClearStatusBar();
        }

        /// <summary>
        /// Changes Enabled on the item behind each link. Plot-type buttons are one item object
        /// linked from both the plotting bar and the submenu, so changing it through one holder
        /// also changes it in the other.
        /// </summary>
        private static void SetBarItemsEnableState(BarLinksHolder bar, bool enabled)
        {
            bar.ItemLinks.ForEach(l => l.Item.Enabled = enabled);
        }

        /// <summary>
        /// Adds twelve handlers, and the three mouse handlers are shared with the machinery tree.
        /// Calling this twice without UnregisterHardwareViewEvents in between makes every handler
        /// run twice per event.
        /// </summary>
        private void RegisterHardwareViewEvents()
        {
            _treeHardwareView.TreeEnterKeyPressed += OnTreeHardwareViewTreeEnterKeyPressed;
            _treeHardwareView.GridEntitiesEnterKeyPressed += OnTreeHardwareViewGridDataEntitiesEnterKeyPressed;
            _treeHardwareView.TreeNodeDoubleClicked += OnTreeHardwareViewTreeNodeDoubleClicked;
            _treeHardwareView.EntityNodeDoubleClicked += OnTreeHardwareViewDataEntityNodeDoubleClicked;
            _treeHardwareView.BeforeEntitiesNodeContextMenuPopup += OnTreeHardwareViewBeforeDataEntitiesNodeContextMenuPopup;
            _treeHardwareView.TreeFilterTextChanged += OnTreeHardwareViewTreeFilterTextChanged;
            _treeHardwareView.FilterResultChanged += OnTreeHardwareViewFilterResultChanged;
            _treeHardwareView.MouseEnteredConfigurationTreeNode += OnConfigurationTreeMouseEnteredConfigurationNode;
            _treeHardwareView.MouseEnteredDataEntitiesGridNode += OnConfigurationTreeMouseEnteredDataEntitiesGridNode;
            _treeHardwareView.MouseMovesOverDataEntitiesGridNode += OnConfigurationTreeMouseMovesOverDataEntitiesGridNode;
            _treeHardwareView.GridFilterVisibilityChanged += OnTreeHardwareViewGridFilterVisibilityChanged;
            _treeHardwareView.GridFilterTextChanged += OnTreeHardwareViewGridFilterTextChanged;
        }

        /// <summary>
        /// Removes exactly the handlers added by RegisterHardwareViewEvents; an event added there
        /// must also be removed here.
        /// </summary>
        private void UnregisterHardwareViewEvents()
        {
            _treeHardwareView.TreeEnterKeyPressed -= OnTreeHardwareViewTreeEnterKeyPressed;
            _treeHardwareView.GridEntitiesEnterKeyPressed -= OnTreeHardwareViewGridDataEntitiesEnterKeyPressed;
            _treeHardwareView.TreeNodeDoubleClicked -= OnTreeHardwareViewTreeNodeDoubleClicked;
            _treeHardwareView.EntityNodeDoubleClicked -= OnTreeHardwareViewDataEntityNodeDoubleClicked;
            _treeHardwareView.BeforeEntitiesNodeContextMenuPopup -= OnTreeHardwareViewBeforeDataEntitiesNodeContextMenuPopup;
            _treeHardwareView.TreeFilterTextChanged -= OnTreeHardwareViewTreeFilterTextChanged;
            _treeHardwareView.FilterResultChanged -= OnTreeHardwareViewFilterResultChanged;
            _treeHardwareView.MouseEnteredConfigurationTreeNode -= OnConfigurationTreeMouseEnteredConfigurationNode;
            _treeHardwareView.MouseEnteredDataEntitiesGridNode -= OnConfigurationTreeMouseEnteredDataEntitiesGridNode;
            _treeHardwareView.MouseMovesOverDataEntitiesGridNode -= OnConfigurationTreeMouseMovesOverDataEntitiesGridNode;
            _treeHardwareView.GridFilterVisibilityChanged -= OnTreeHardwareViewGridFilterVisibilityChanged;
            _treeHardwareView.GridFilterTextChanged -= OnTreeHardwareViewGridFilterTextChanged;
        }

        /// <summary>
        /// Mirrors the hardware registration, with tree-specific handlers except for the three
        /// shared mouse handlers.
        /// </summary>
        private void RegisterMachineryViewEvents()
        {
            _treeMachineryView.TreeEnterKeyPressed += OnTreeMachineryViewTreeEnterKeyPressed;
            _treeMachineryView.GridEntitiesEnterKeyPressed += OnTreeMachineryViewGridDataEntitiesEnterKeyPressed;
            _treeMachineryView.TreeNodeDoubleClicked += OnTreeMachineryViewTreeNodeDoubleClicked;
            _treeMachineryView.EntityNodeDoubleClicked += OnTreeMachineryViewDataEntityNodeDoubleClicked;
            _treeMachineryView.BeforeEntitiesNodeContextMenuPopup += OnTreeMachineryViewBeforeDataEntitiesNodeContextMenuPopup;
            _treeMachineryView.TreeFilterTextChanged += OnTreeMachineryViewTreeFilterTextChanged;
            _treeMachineryView.FilterResultChanged += OnTreeMachineryViewFilterResultChanged;
            _treeMachineryView.MouseEnteredConfigurationTreeNode += OnConfigurationTreeMouseEnteredConfigurationNode;
            _treeMachineryView.MouseEnteredDataEntitiesGridNode += OnConfigurationTreeMouseEnteredDataEntitiesGridNode;
            _treeMachineryView.MouseMovesOverDataEntitiesGridNode += OnConfigurationTreeMouseMovesOverDataEntitiesGridNode;
            _treeMachineryView.GridFilterVisibilityChanged += OnTreeMachineryViewGridFilterVisibilityChanged;
            _treeMachineryView.GridFilterTextChanged += OnTreeMachineryViewGridFilterTextChanged;
        }

        /// <summary>
        /// Removes exactly the handlers added by RegisterMachineryViewEvents; keep the two lists in
        /// step.
        /// </summary>
        private void UnregisterMachineryViewEvents()
        {
            _treeMachineryView.TreeEnterKeyPressed -= OnTreeMachineryViewTreeEnterKeyPressed;
            _treeMachineryView.GridEntitiesEnterKeyPressed -= OnTreeMachineryViewGridDataEntitiesEnterKeyPressed;
            _treeMachineryView.TreeNodeDoubleClicked -= OnTreeMachineryViewTreeNodeDoubleClicked;
            _treeMachineryView.EntityNodeDoubleClicked -= OnTreeMachineryViewDataEntityNodeDoubleClicked;
            _treeMachineryView.BeforeEntitiesNodeContextMenuPopup -= OnTreeMachineryViewBeforeDataEntitiesNodeContextMenuPopup;
            _treeMachineryView.TreeFilterTextChanged -= OnTreeMachineryViewTreeFilterTextChanged;
            _treeMachineryView.FilterResultChanged -= OnTreeMachineryViewFilterResultChanged;
            _treeMachineryView.MouseEnteredConfigurationTreeNode -= OnConfigurationTreeMouseEnteredConfigurationNode;
            _treeMachineryView.MouseEnteredDataEntitiesGridNode -= OnConfigurationTreeMouseEnteredDataEntitiesGridNode;
            _treeMachineryView.MouseMovesOverDataEntitiesGridNode -= OnConfigurationTreeMouseMovesOverDataEntitiesGridNode;
            _treeMachineryView.GridFilterVisibilityChanged -= OnTreeMachineryViewGridFilterVisibilityChanged;
            _treeMachineryView.GridFilterTextChanged -= OnTreeMachineryViewGridFilterTextChanged;
        }

        /// <summary>
        /// The selection is read inside the lambda, so it is taken when ExecuteTask runs the
        /// delegate, not when this method is entered.
        /// </summary>
        private void CreatePlotForHardwareViewSelectedDataEntities()
        {
            this.ExecuteTask(() => _mainViewModel.CreateSeriesDocumentForEntities(_treeHardwareView.SelectedEntities) ,_logger , "Cannot create Plot" );
        }

        private void CreatePlotForMachineryViewSelectedDataEntities()
        {
            this.ExecuteTask(() =>  _mainViewModel.CreateSeriesDocumentForEntities (_treeMachineryView.SelectedEntities), _logger, "Cannot create Plot" );
        }

        /// <summary>
        /// Collects the ids of every series whose DataIdentifier is an IEntitySeriesDataIdentifier,
        /// and OfType skips other identifiers. Without an active series document the list stays
        /// empty, which clears the highlights in both trees. Both trees receive the same list
        /// instance.
        /// </summary>
        private void UpdateConfigurationTreesHighlightedEntities()
        {
            var entityIds = new List<Guid>();

            SeriesDocument activeDocument = this.GetActiveDocument<SeriesDocument>();

            if (activeDocument?.SeriesDocumentViewModel.SeriesDocumentModel != null)
            {
                entityIds.AddRange(activeDocument.SeriesDocumentViewModel.SeriesDocumentModel.Series.Select(s => s.DataIdentifier)
                                                 .OfType<IEntitySeriesDataIdentifier>().SelectMany(s => s.Ids));
            }

            _treeHardwareView.HighlightedEntityIds = entityIds;
            _treeMachineryView.HighlightedEntityIds = entityIds;
        }

        /// <summary>
        /// Copies the hardware tree's filter text into the machinery tree so both trees filter by
        /// the same text.
        /// </summary>
        private void HandleTreeHardwareViewFilterTextChanged()
        {
            _treeMachineryView.TreeFilterText = _treeHardwareView.TreeFilterText;
        }

        /// <summary>
        /// Copies the machinery tree's filter text back into the hardware tree.
        /// </summary>
        private void HandleTreeMachineryViewFilterTextChanged()
        {
            _treeHardwareView.TreeFilterText = _treeMachineryView.TreeFilterText;
        }

        /// <summary>
        /// Throwing when no project manager exists sends that case down the same path as view-model
        /// failures. The message box is marshalled with InvokeIfRequired, the exception is logged,
        /// and nothing is rethrown to the caller.
        /// </summary>
        private void CreateDocument(IDocumentType documentType)
        {
            try
            {
                if (_uiProjectManager == null)
                {
                    throw new InvalidOperationException("No Project created or loaded");
                }

                _mainViewModel.CreateDocument(documentType);
            }
            catch (Exception ex)
            {
                this.InvokeIfRequired(() => XtraMessageBox.Show(this, ex.Message, "Cannot create the Document", MessageBoxButtons.OK, MessageBoxIcon.Error));
                _logger.Error(ex);
            }
        }

        private void SetDataToActivePlot(IEnumerable<ILantariaEntity> entities, bool replace)
        {
            // Passes replace through unchanged to the view model.
            _mainViewModel.SetDataToActivePlot(entities, replace);
        }

        /// <summary>
        /// Expands each configuration node into its entities for the given view. ToArray evaluates
        /// the query once, before the view model receives it.
        /// </summary>
        private void SetDataToActiveSeriesDocument(IEnumerable<Common.Configuration.IConfigurationNode> configurationNodes, Common.Configuration.ConfigurationView configurationView, bool replace)
        {
            _mainViewModel.SetDataToActivePlot(configurationNodes.SelectMany(n => PlotDataManager.GetEntities(n, configurationView)).ToArray(), replace);
        }

        #endregion
    }
}
