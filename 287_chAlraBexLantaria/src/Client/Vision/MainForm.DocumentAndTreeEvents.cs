/*
 * Connects the main form to events from the document and dock panel managers, the home page, the
 * clipboard controller, the hardware and machinery configuration trees, series documents and
 * plots, the data manager, the time range model and the graphical settings. Most handlers log an
 * analytics entry, copy the event data into a small closure object or lambda, and pass that work
 * with _logger to Execute, ExecuteTask or ExecuteAsync. The form's state is shared across
 * handlers: _activeDocument, _showDataEntityFilter and the two trees, whose grid filter visibility
 * and text are mirrored into each other. The Alt key state is read when the event arrives, before
 * the work is handed on.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Lantaria.Client.Plot;
using ObvaFen.Plot.Winform.Documents;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
	{
		/// <summary>
		/// Reacts to a panel change in the document manager. The old and new panel captions are
		/// logged with null-conditional access, so a change to or from no panel still logs. The
		/// closure carries both the form and the event args, so HandleChange can reach both.
		/// </summary>
		private void OnDocumentAndDockPanelManagerActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
		{
			UserActionLogger.Log("Analytics", "ActivePanelChanged", e.OldPanel?.Text, e.Panel?.Text);
			ActivePanelChangedClosure activePanelChangedClosure = new ActivePanelChangedClosure();
			activePanelChangedClosure.owner = this;
			activePanelChangedClosure.e = e;
            this.Execute(activePanelChangedClosure.HandleChange, _logger);
		}

		/// <summary>
		/// The control is cast with as, so a removed document whose control is not an
		/// ISeriesDocument reaches DisposeDocument as null.
		/// </summary>
		private void OnDocumentAndDockPanelManagerDocumentRemoved(object sender, BaseDocumentRemovedEventArgs baseDocumentRemovedEventArgs)
		{
			DisposeDocument(baseDocumentRemovedEventArgs.Document.Control as ISeriesDocument);
		}

		private void OnDocumentAndDockPanelManagerDocumentClosing(object sender, BaseDocumentClosingEventArgs e)
		{
			DocumentClosingClosure documentClosingClosure = new DocumentClosingClosure();
			documentClosingClosure.owner = this;
			documentClosingClosure.e = e;
			// The bool returned from running HandleClosing decides whether the close goes ahead.
			// The closure keeps the same event args, so HandleClosed can still reach the document
			// later.
			bool flag = this.Execute(documentClosingClosure.HandleClosing, _logger);
			// The close is always cancelled here so the framework never removes the tab itself;
			// removal happens only through HandleClosed, and only when HandleClosing returned
			// true. Without this, a refused close would still drop the tab.
			e.Cancel = true;
			if (flag)
			{
				UserActionLogger.Log("Analytics", "Closing", e.Document.Caption);
                // HandleClosed is queued on the closing document's own control with the label
                // "Closing". It reuses the closure built above, so it refers to the document whose
                // close was accepted.
                e.Document.Control.ExecuteTask(documentClosingClosure.HandleClosed, _logger, "Closing", true);
			}
		}

		private void OnHomePageControlOpenProjectAsked(FileEntry obj)
		{
			// The entry name is read with ?. so a null entry still logs, and the null is passed on
			// to OpenProject through the closure.
			UserActionLogger.Log("Analytics", "ProjectOpened", obj?.Name);
			OpenProjectClosure openProjectClosure = new OpenProjectClosure();
			openProjectClosure.owner = this;
			openProjectClosure.obj = obj;
            this.Execute(openProjectClosure.OpenProject, _logger);
		}

		private void OnHomePageControlConnectToDataSourceAsked(DataSourceEntry obj)
		{
			UserActionLogger.Log("Analytics", "ConnectedToDataSource", obj?.Name);
			ConnectToDataSourceClosure connectToDataSourceClosure = new ConnectToDataSourceClosure();
			connectToDataSourceClosure.owner = this;
			connectToDataSourceClosure.obj = obj;
            this.Execute(connectToDataSourceClosure.ConnectToDataSource, _logger);
		}

		private void OnHomePageControlOnHelpActionAsked(HelpAction helpAction)
		{
			// Unlike the two home page handlers above, helpAction is dereferenced here with no
			// null check, so callers must supply an instance.
			UserActionLogger.Log("Analytics", "HelpActionInvoked", helpAction.Name);
            this.Execute(delegate
            {
                ExecuteHelpAction(helpAction);
            }, _logger);
		}

		private void OnClipboardControllerCanCutChanged(ClipboardController clipboardController, EventArgs args)
		{
            // A new closure is built inside the delegate on every change. The cut state is then
            // computed from the controller that raised the event, not from a stored one.
            this.Execute(delegate
			{
				CutEnabledClosure cutEnabledClosure = new CutEnabledClosure();
				cutEnabledClosure.owner = this;
				cutEnabledClosure.clipboardController = clipboardController;
				cutEnabledClosure.UpdateCutEnabled();
			}, _logger);
		}

		private void OnClipboardControllerCanCopyChanged(ClipboardController clipboardController, EventArgs args)
		{
            this.Execute(delegate
			{
				CopyEnabledClosure copyEnabledClosure = new CopyEnabledClosure();
				copyEnabledClosure.owner = this;
				copyEnabledClosure.clipboardController = clipboardController;
				copyEnabledClosure.UpdateCopyEnabled();
			}, _logger);
		}

		private void OnClipboardControllerCanPasteChanged(ClipboardController clipboardController, EventArgs args)
		{
            this.Execute(delegate
			{
				PasteEnabledClosure pasteEnabledClosure = new PasteEnabledClosure();
				pasteEnabledClosure.owner = this;
				pasteEnabledClosure.clipboardController = clipboardController;
				pasteEnabledClosure.UpdatePasteEnabled();
			}, _logger);
		}

		private void OnTreeHardwareViewTreeEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			// Control.ModifierKeys reports the keyboard state at the moment it is read. Reading it
			// here captures whether Alt was held at the key press, rather than whenever the
			// delegate runs. The same capture is done in each tree handler below.
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				// The Enter key on the hardware tree goes through the nodes-to-document path. The
				// grid handler below goes through the entities-to-plot path instead.
				HardwareNodesToDocumentClosure hardwareNodesToDocumentClosure = new HardwareNodesToDocumentClosure();
				hardwareNodesToDocumentClosure.owner = this;
				hardwareNodesToDocumentClosure.altKey = altKey;
				hardwareNodesToDocumentClosure.SetData();
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeHardwareViewGridDataEntitiesEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				HardwareEntitiesToPlotClosure hardwareEntitiesToPlotClosure = new HardwareEntitiesToPlotClosure();
				hardwareEntitiesToPlotClosure.owner = this;
				hardwareEntitiesToPlotClosure.altKey = altKey;
				hardwareEntitiesToPlotClosure.SetData();
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeMachineryViewTreeEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				MachineryNodesToDocumentClosure machineryNodesToDocumentClosure = new MachineryNodesToDocumentClosure();
				machineryNodesToDocumentClosure.owner = this;
				machineryNodesToDocumentClosure.altKey = altKey;
				machineryNodesToDocumentClosure.SetData();
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeMachineryViewGridDataEntitiesEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				MachineryEntitiesToPlotClosure machineryEntitiesToPlotClosure = new MachineryEntitiesToPlotClosure();
				machineryEntitiesToPlotClosure.owner = this;
				machineryEntitiesToPlotClosure.altKey = altKey;
				machineryEntitiesToPlotClosure.SetData();
			}, _logger, "EnterKeyPressed");
		}

		/// <summary>
		/// A double-click on a node passes its event args into the closure, unlike the Enter key
		/// handlers, which pass only the Alt flag.
		/// </summary>
		private void OnTreeHardwareViewTreeNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.ConfigurationTreeNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				HardwareDoubleClickClosure hardwareDoubleClickClosure = new HardwareDoubleClickClosure();
				hardwareDoubleClickClosure.owner = this;
				hardwareDoubleClickClosure.altKey = altKey;
				hardwareDoubleClickClosure.args = args;
				hardwareDoubleClickClosure.SetData();
			}, _logger, "TreeNodeDoubleClicked");
		}

		private void OnTreeMachineryViewTreeNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.ConfigurationTreeNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				MachineryDoubleClickClosure machineryDoubleClickClosure = new MachineryDoubleClickClosure();
				machineryDoubleClickClosure.owner = this;
				machineryDoubleClickClosure.altKey = altKey;
				machineryDoubleClickClosure.args = args;
				machineryDoubleClickClosure.SetData();
			}, _logger, "TreeNodeDoubleClicked");
		}

		/// <summary>
		/// The args of a double-click on an entity node are not handed to the closure. Only the Alt
		/// flag travels, and SetData works from the closure's own state.
		/// </summary>
		private void OnTreeHardwareViewDataEntityNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.EntityNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				HardwareSelectionToPlotClosure hardwareSelectionToPlotClosure = new HardwareSelectionToPlotClosure();
				hardwareSelectionToPlotClosure.owner = this;
				hardwareSelectionToPlotClosure.altKey = altKey;
				hardwareSelectionToPlotClosure.SetData();
			}, _logger, "TreeNodeDataGridEntityNodeDoubleClicked");
		}

		private void OnTreeMachineryViewDataEntityNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.EntityNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            this.ExecuteTask(delegate
			{
				MachinerySelectionToPlotClosure machinerySelectionToPlotClosure = new MachinerySelectionToPlotClosure();
				machinerySelectionToPlotClosure.owner = this;
				machinerySelectionToPlotClosure.altKey = altKey;
				machinerySelectionToPlotClosure.SetData();
			}, _logger, "TreeNodeDataGridEntityNodeDoubleClicked");
		}

		private void OnTreeHardwareViewTreeFilterTextChanged(object sender, EventArgs args)
		{
            this.Execute(HandleTreeHardwareViewFilterTextChanged, _logger);
		}

		private void OnTreeMachineryViewTreeFilterTextChanged(object sender, EventArgs args)
		{
            this.Execute(HandleTreeMachineryViewFilterTextChanged, _logger);
		}

		/// <summary>
		/// A change in either tree's filter result refreshes the status bar through the same
		/// UpdateStatusBar call. See also the machinery handler below.
		/// </summary>
		private void OnTreeHardwareViewFilterResultChanged(object sender, EventArgs e)
		{
            this.Execute(UpdateStatusBar, _logger);
		}

		private void OnTreeMachineryViewFilterResultChanged(object sender, EventArgs e)
		{
            this.Execute(UpdateStatusBar, _logger);
		}

		/// <summary>
		/// Adding a series, removing one or removing all of them all lead to the same refresh of
		/// the highlighted entities in the configuration trees.
		/// </summary>
		private void OnSeriesDocumentModelSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs e)
		{
            this.Execute(UpdateConfigurationTreesHighlightedEntities, _logger);
		}

		private void OnSeriesDocumentModelSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
		{
            this.Execute(UpdateConfigurationTreesHighlightedEntities, _logger);
		}

		private void OnSeriesDocumentModelAllSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
		{
            this.Execute(UpdateConfigurationTreesHighlightedEntities, _logger);
		}

		private void OnPlotModelSeriesDimensionTypeChanged(PlotModel plotModel, SeriesDimensionTypeChangedEventArgs args)
		{
			// This call runs directly, not through Execute, so it gets no _logger wrapping.
			_mainViewModel.CoreManager.SeriesSplitModeManager.UpdateSeriesDocumentModel(plotModel);
		}

		/// <summary>
		/// The closure carries the requesting model and its args, so SetDataToNewPlot knows the
		/// source document and the request.
		/// </summary>
		private void OnSeriesDocumentModelAddDataToExternalDocumentRequested(SeriesDocumentModel seriesDocumentModel, AddDataToExternalDocumentRequestedEventArgs args)
		{
			NewPlotClosure newPlotClosure = new NewPlotClosure();
			newPlotClosure.owner = this;
			newPlotClosure.seriesDocumentModel = seriesDocumentModel;
			newPlotClosure.args = args;
            this.Execute(newPlotClosure.SetDataToNewPlot, _logger);
		}

		/// <summary>
		/// This handler runs directly rather than through Execute, so args.AllowedRequestTypes is
		/// already set when it returns to the code that raised the event.
		/// </summary>
		private void OnSeriesDocumentModelAddingDataToExternalDocumentRequested(SeriesDocumentModel sender, AddingDataToExternalDocumentRequestedEventArgs args)
		{
			ExternalDocumentRequestClosure externalDocumentRequestClosure = new ExternalDocumentRequestClosure();
			externalDocumentRequestClosure.sender = sender;
			// Takes every document whose control is a SeriesDocument other than the requester and
			// selects its SeriesDocumentModel. The query is deferred: Any() runs it here, and the
			// closure stores the query itself, so any later enumeration runs it again against the
			// documents open at that time.
			IEnumerable<SeriesDocumentModel> seriesDocumentModels = from d in _documentAndDockPanelManager.GetAllDocuments().Select((BaseDocument d) => d.Control).OfType<SeriesDocument>().Where(externalDocumentRequestClosure.IsNotSender)
				select d.SeriesDocumentViewModel.SeriesDocumentModel;
			externalDocumentRequestClosure.seriesDocumentModels = seriesDocumentModels;
			List<AddDataToExternalDocumentRequestType> list = new List<AddDataToExternalDocumentRequestType>();
			if (seriesDocumentModels.Any())
			{
				// All returns true for an empty DataTypes sequence, so an empty request also gets
				// the three options. For example, with one other plot open and every data type
				// cast to int equal to 32, the array becomes the enum's zero value,
				// AddDataToNewDocument and Seismica. With any other data type, only Seismica is
				// allowed.
				if (args.DataTypes.All((DataType x) => (int)x == 32))
				{
					// The literal 0 converts implicitly to the enum's zero value.
					list.Add(0);
					list.Add(AddDataToExternalDocumentRequestType.AddDataToNewDocument);
					list.Add(AddDataToExternalDocumentRequestType.Seismica);
				}
				else
				{
					list.Add(AddDataToExternalDocumentRequestType.Seismica);
				}
			}
			else
			{
				// When no other series document exists, Seismica is the only option offered.
				list.Add(AddDataToExternalDocumentRequestType.Seismica);
			}
			args.AllowedRequestTypes = list.ToArray();
		}

		private void OnSeriesDocumentModelNameChanged(DocumentModel documentModel, EventArgs e)
		{
            this.Execute(delegate
            {
                // The cast assumes the event is raised only by SeriesDocumentModel instances. Any
                // other DocumentModel would throw an InvalidCastException inside the delegate.
                UpdatePlotDocumentName((SeriesDocumentModel)documentModel);
            }, _logger);
		}

		private void OnIsLicensedChanged(SeriesDocument seriesDocument, EventArgs args)
		{
			// The menu and toolbar are refreshed only when the license change concerns the active
			// document. Changes in background documents leave the menu and toolbar untouched here.
			if (seriesDocument.Equals(_activeDocument))
			{
				UpdatePlotMenuAndToolbar(seriesDocument);
			}
		}

		private void OnSeriesDocumentDataAreaDragEnter(object sender, System.Windows.Forms.DragEventArgs args)
		{
            // The lambda captures sender and args, so the handler works on the same DragEventArgs
            // instance that WinForms passed in.
            this.Execute(() => HandleSeriesDocumentDataAreaDragEnter(sender, args), _logger);
		}

		private void OnSeriesDocumentDataAreaDragDrop(object sender, System.Windows.Forms.DragEventArgs args)
		{
            this.Execute(() => HandleSeriesDocumentDataAreaDragDrop(sender, args), _logger);
		}

		private void OnPlotMousePossibleActionsChanged(object sender, MousePossibleActionEventArgs args)
		{
            this.Execute(delegate
            {
                // The sender must be a SeriesDocument, since it is cast directly to get the
                // document whose menu and toolbar are updated.
                UpdatePlotMenuAndToolbar((SeriesDocument)sender);
            }, _logger);
		}

		private void OnTablePlotMouseLeftDataCell(TablePlot sender, EventArgs args)
		{
            this.Execute(HandleTablePlotMouseLeftDataCell, _logger);
		}

		private void OnTablePlotMouseEnterDataCell(TablePlot tablePlot, SeriesDataIdentifierEventArgs args)
		{
            this.Execute(() => HandleTablePlotMouseEnterDataCell(tablePlot, args), _logger);
		}

		/// <summary>
		/// Starting and stopping acquisition both refresh the pause/resume command, which the time
		/// range handler below also refreshes.
		/// </summary>
		private void OnDataManagerDataAcquisitionStartedStopped(DataManager sender, EventArgs args)
		{
            this.ExecuteAsync(UpdatePauseResumeCommand, _logger);
		}

		private void OnDataManagerBeginLoadingItems(DataManager sender, EventArgs args)
		{
            // The begin and finished events set the loading flag to true and then false, so a load
            // that starts and finishes produces a matching pair of updates.
            this.ExecuteAsync(delegate
            {
                UpdateLoadingDataCommand(isLoadingData: true);
            }, _logger);
		}

		private void OnDataManagerLoadItemsFinished(DataManager sender, EventArgs args)
		{
            this.ExecuteAsync(delegate
            {
                UpdateLoadingDataCommand(isLoadingData: false);
            }, _logger);
		}

		/// <summary>
		/// A time range change refreshes the same pause/resume command as a start or stop of
		/// acquisition, but through Execute rather than ExecuteAsync.
		/// </summary>
		private void OnTimeRangeModelTimeRangeChanged(TimeRangeModel sender, EventArgs args)
		{
            this.Execute(UpdatePauseResumeCommand, _logger);
		}

		/// <summary>
		/// Mouse enter, leave and move events from either configuration tree are forwarded with
		/// their sender, so the Handle methods can tell which tree raised them.
		/// </summary>
		private void OnConfigurationTreeMouseEnteredConfigurationNode(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Controls.ConfigurationTreeNode> args)
		{
            this.Execute(() => HandleConfigurationTreeMouseEnteredConfigurationNode(sender, args), _logger);
		}

		private void OnConfigurationTreeMouseLeftConfigurationNode(object sender, EventArgs e)
		{
            this.Execute(HandleConfigurationTreeMouseLeftConfigurationNode, _logger);
		}

		private void OnConfigurationTreeMouseEnteredDataEntitiesGridNode(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Controls.EntityGroupGridItem> args)
		{
            this.Execute(() => HandleConfigurationTreeMouseEnteredDataEntitiesGridNode(sender, args), _logger);
		}

		private void OnConfigurationTreeMouseLeftDataEntitiesGridNode(object sender, EventArgs e)
		{
            this.Execute(HandleConfigurationTreeMouseLeftDataEntitiesGridNode, _logger);
		}

		private void OnConfigurationTreeMouseMovesOverDataEntitiesGridNode(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Controls.EntityGroupGridItem> args)
		{
            this.Execute(() => HandleConfigurationTreeMouseMovesOverDataEntitiesGridNode(sender, args), _logger);
		}

		/// <summary>
		/// Only the hardware and machinery dock panels map to a tree control. Activating any other
		/// panel leaves the variable null, and nothing runs.
		/// </summary>
		private void OnDockManagerActivePanelChanged(object sender, ActivePanelChangedEventArgs activePanelChangedEventArgs)
        {
            ch.AlraBex.Lantaria.Controls.ConfigurationTreeControl activeConfigurationTreeControl = null;
            if (activePanelChangedEventArgs.Panel == m_dockPanelHardwareView)
            {
                activeConfigurationTreeControl = _treeHardwareView;
            }
            else if (activePanelChangedEventArgs.Panel == m_dockPanelMachineryView)
            {
                activeConfigurationTreeControl = _treeMachineryView;
            }

            if (activeConfigurationTreeControl != null)
            {
                this.Execute(delegate
                {
                    HandleActiveConfigurationTreeControlChanged(activeConfigurationTreeControl);
                }, _logger);
            }
        }

		private void OnTreeHardwareViewGridFilterVisibilityChanged(object sender, EventArgs eventArgs)
		{
            this.Execute(delegate
            {
                // A change in the hardware tree's grid filter visibility is stored in
                // _showDataEntityFilter and copied to the machinery tree, so both trees show or
                // hide the filter together.
                _showDataEntityFilter = _treeHardwareView.ShowGridFilter;
                _treeMachineryView.ShowGridFilter = _showDataEntityFilter;
            }, _logger);
		}

		private void OnTreeMachineryViewGridFilterVisibilityChanged(object sender, EventArgs eventArgs)
		{
            this.Execute(delegate
            {
                // This mirrors the hardware handler above in the other direction, so whichever
                // tree changes last sets the shared flag.
                _showDataEntityFilter = _treeMachineryView.ShowGridFilter;
                _treeHardwareView.ShowGridFilter = _showDataEntityFilter;
            }, _logger);
		}

		private void OnTreeHardwareViewGridFilterTextChanged(object sender, EventArgs eventArgs)
		{
            // Text typed into the hardware tree's grid filter is copied into the machinery tree's
            // filter, keeping the two filters equal.
            this.Execute(() => _treeMachineryView.GridFilterText = _treeHardwareView.GridFilterText, _logger);
		}

		private void OnTreeMachineryViewGridFilterTextChanged(object sender, EventArgs eventArgs)
		{
            // The reverse copy goes from the machinery tree's filter text into the hardware tree's
            // filter.
            this.Execute(() => _treeHardwareView.GridFilterText = _treeMachineryView.GridFilterText, _logger);
		}

		private void OnTabbedViewPopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
		{
			UserActionLogger.Log("Analytics", "TabbedViewPopupMenuShowing");
            this.Execute(delegate
            {
                // The menu is taken from the event args and handed to
                // HandleTabbedViewPopupMenuShowing before DevExpress shows it.
                HandleTabbedViewPopupMenuShowing(e.Menu);
            }, _logger);
		}

		private void OnMenuItemRenameClick(object sender, EventArgs e)
		{
			UserActionLogger.Log("Analytics", "RenameDocumentClicked");
            // Renaming always acts on the active document, not on the tab where the menu was
            // opened.
            this.Execute(RenameActiveDocument, _logger);
		}

		private void OnDockManagerSizing(object sender, SizingEventArgs e)
		{
			UserActionLogger.Log("Analytics", "DockManagerSizing");
            // Each sizing event is logged before HandleDockPanelStartResizing receives the sender
            // and args.
            this.Execute(() => HandleDockPanelStartResizing(sender, e), _logger);
		}

		private void OnDockManagerPopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
		{
			UserActionLogger.Log("Analytics", "DockManagerPopupMenuShowing");
			// Removing this command from the dock panel's context menu means the menu offers no
			// way to dock a panel as a tabbed document. The removal runs directly, not through
			// Execute.
			e.Menu.Remove(DockControllerCommand.DockAsTabbedDocument);
		}

		private void OnGraphicalSettingsChanged(object sender, EventArgs eventArgs)
		{
            // Any change to the graphical settings is handled in HandleGraphicalSettingsChanged,
            // and the event args are not used.
            this.Execute(HandleGraphicalSettingsChanged, _logger);
		}
	}
}
