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
		private void OnDocumentAndDockPanelManagerActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
		{
			UserActionLogger.Log("Analytics", "ActivePanelChanged", e.OldPanel?.Text, ((DockPanelEventArgs)e).Panel?.Text);
			((Control)this).Execute((Action)delegate
			{
				// Both the new and the old panel state are 1 with no old panel, and a series
				// document is active. In that case the active tabbed document is re-selected
				// instead of re-running ActiveDocument.
				if ((int)e.State == 1 && (int)e.OldPanelState == 1 && e.OldPanel == null && GetActiveSerieDocument() != null)
				{
					_documentAndDockPanelManager.SetActivePanel(base.GetActiveTabbedDocument(), false);
				}
				else
				{
					ActiveDocument();
				}
			}, _logger);
		}

		private void OnDocumentAndDockPanelManagerDocumentRemoved(object sender, BaseDocumentRemovedEventArgs baseDocumentRemovedEventArgs)
		{
			DisposeDocument(baseDocumentRemovedEventArgs.Document.Control as ISeriesDocument);
		}

		private void OnDocumentAndDockPanelManagerDocumentClosing(object sender, BaseDocumentClosingEventArgs e)
		{
			bool flag = ((Control)this).Execute(() => _documentAndDockPanelManager.BeforeDocumentClose(e.Document), _logger);
			// The close is always cancelled here so the framework never removes the tab itself;
			// removal happens only through OnDocumentCloseApproved, and only when
			// BeforeDocumentClose returned true. Without this, a refused close would still drop
			// the tab.
			e.Cancel = true;
			if (flag)
			{
				UserActionLogger.Log("Analytics", "Closing", e.Document.Caption);
				((Control)e.Document.Control).ExecuteTask(() => _documentAndDockPanelManager.OnDocumentCloseApproved(e.Document), _logger, "Closing", true);
			}
		}

		private void OnHomePageControlOpenProjectAsked(FileEntry obj)
		{
			UserActionLogger.Log("Analytics", "ProjectOpened", obj?.Name);
			((Control)this).Execute((Action)delegate
			{
				// obj is dereferenced here, so a null entry throws inside Execute, where the error
				// is logged, even though the analytics line above tolerates null.
				Process.Start(new ProcessStartInfo(obj.Path)
				{
					UseShellExecute = true
				});
			}, _logger);
		}

		private void OnHomePageControlConnectToDataSourceAsked(DataSourceEntry obj)
		{
			UserActionLogger.Log("Analytics", "ConnectedToDataSource", obj?.Name);
			((Control)this).Execute((Action)delegate
			{
				OperatingSystemMethods.StartBrowser(obj.URL);
			}, _logger);
		}

		private void OnHomePageControlOnHelpActionAsked(HelpAction helpAction)
		{
			UserActionLogger.Log("Analytics", "HelpActionInvoked", helpAction.Name);
			((Control)this).Execute((Action)delegate
			{
				ExecuteHelpAction(helpAction);
			}, _logger);
		}

		private void OnClipboardControllerCanCutChanged(ClipboardController clipboardController, EventArgs args)
		{
			((Control)this).Execute(delegate
			{
				UpdateCutDocumentCommand();
				UpdateCutForTabbedDocumentMenuItem();
			}, _logger);
		}

		private void OnClipboardControllerCanCopyChanged(ClipboardController clipboardController, EventArgs args)
		{
			((Control)this).Execute(delegate
			{
				UpdateCopyDocumentCommand();
				UpdateCopyForTabbedDocumentMenuItem();
			}, _logger);
		}

		private void OnClipboardControllerCanPasteChanged(ClipboardController clipboardController, EventArgs args)
		{
			((Control)this).Execute(delegate
			{
				UpdatePasteDocumentCommand();
				UpdatePasteForTabbedDocumentMenuItem();
			}, _logger);
		}

		private void OnTreeHardwareViewTreeEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			// The Alt state is read now, before the task is queued. By the time the task runs the
			// key may already be released.
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplaySelectedEntities(altKey);
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeHardwareViewGridDataEntitiesEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplaySelectedEntitiesOnGrid(altKey);
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeMachineryViewTreeEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplaySelectedEntities(altKey);
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeMachineryViewGridDataEntitiesEnterKeyPressed(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, EventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplaySelectedEntitiesOnGrid(altKey);
			}, _logger, "EnterKeyPressed");
		}

		private void OnTreeHardwareViewTreeNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.ConfigurationTreeNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplayEntity(args.ConfigurationTreeNode, altKey);
			}, _logger, "TreeNodeDoubleClicked");
		}

		private void OnTreeMachineryViewTreeNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.ConfigurationTreeNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplayEntity(args.ConfigurationTreeNode, altKey);
			}, _logger, "TreeNodeDoubleClicked");
		}

		private void OnTreeHardwareViewDataEntityNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.EntityNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplaySelectedEntitiesOnGrid(altKey);
			}, _logger, "TreeNodeDataGridEntityNodeDoubleClicked");
		}

		private void OnTreeMachineryViewDataEntityNodeDoubleClicked(ch.AlraBex.Lantaria.Controls.IConfigurationTree sender, ch.AlraBex.Lantaria.Controls.EntityNodeDoubleClickedEventArgs args)
		{
			bool altKey = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			((Control)this).ExecuteTask(delegate
			{
				DisplaySelectedEntitiesOnGrid(altKey);
			}, _logger, "TreeNodeDataGridEntityNodeDoubleClicked");
		}

		private void OnTreeHardwareViewTreeFilterTextChanged(object sender, EventArgs args)
		{
			((Control)this).Execute((Action)HandleTreeHardwareViewFilterTextChanged, _logger);
		}

		private void OnTreeMachineryViewTreeFilterTextChanged(object sender, EventArgs args)
		{
			((Control)this).Execute((Action)HandleTreeMachineryViewFilterTextChanged, _logger);
		}

		private void OnTreeHardwareViewFilterResultChanged(object sender, EventArgs e)
		{
			((Control)this).Execute((Action)UpdateStatusBar, _logger);
		}

		private void OnTreeMachineryViewFilterResultChanged(object sender, EventArgs e)
		{
			((Control)this).Execute((Action)UpdateStatusBar, _logger);
		}

		private void OnSeriesDocumentModelSeriesAdded(SeriesDocumentModel seriesDocumentModel, SeriesAddedEventArgs e)
		{
			((Control)this).Execute((Action)UpdateConfigurationTreesHighlightedEntities, _logger);
		}

		private void OnSeriesDocumentModelSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
		{
			((Control)this).Execute((Action)UpdateConfigurationTreesHighlightedEntities, _logger);
		}

		private void OnSeriesDocumentModelAllSeriesRemoved(SeriesDocumentModel seriesDocumentModel, SeriesRemovedEventArgs e)
		{
			((Control)this).Execute((Action)UpdateConfigurationTreesHighlightedEntities, _logger);
		}

		private void OnPlotModelSeriesDimensionTypeChanged(PlotModel plotModel, SeriesDimensionTypeChangedEventArgs args)
		{
			// This call is not wrapped in Execute, so any exception thrown here reaches the caller
			// that raised the event.
			_mainViewModel.CoreManager.SeriesSplitModeManager.UpdateSeriesDocumentModel((SeriesDocumentModel)plotModel);
		}

		private void OnSeriesDocumentModelAddDataToExternalDocumentRequested(SeriesDocumentModel seriesDocumentModel, AddDataToExternalDocumentRequestedEventArgs args)
		{
			((Control)this).Execute((Action)delegate
			{
				// The target document is the one whose model is this exact SeriesDocumentModel
				// instance, matched by reference rather than by equality. It is made active before
				// data is collected so that the ActiveDocument call below refreshes menus for it.
				_activeDocument = (IDocument)_documentAndDockPanelManager.GetAllDocuments().FirstOrDefault((BaseDocument item) => ReferenceEquals((item as IDocument).SeriesDocumentViewModel.SeriesDocumentModel, seriesDocumentModel));
				((BaseDocument)_activeDocument).Active = true;
				// Collection runs only when the request includes data type 1 or 33. Only items
				// whose default value is still empty are added, and of those only items with no
				// timestamp or one younger than the series duration. For example, with a 60 s
				// duration an item stamped 90 s ago is skipped.
				if (args.DataTypes.Any((DataType t) => (int)t == 1 || (int)t == 33))
				{
					// Elements and their data items are walked in OrderStamp order, so DataItems
					// receives them in that order. The query is materialised with ToList before
					// adding, so args.DataItems is never enumerated while it is being filled.
					foreach (DataItem item in (from serie in seriesDocumentModel.SeriesCollection
						from element in ((IAggregateDataModel)serie.DataModel).AggregateDataElementCollection.OrderBy(x => x.OrderStamp)
						from dataItem in element.DataCollection.OrderBy(x => x.OrderStamp)
						where dataItem.DefaultValue.Equals(DataValue.Empty) && (!((IRealtimeData)dataItem).Timestamp.HasValue || (DateTime.Now - ((IRealtimeData)dataItem).Timestamp.Value).TotalSeconds < serie.SeriesParameters.Duration.ToSeconds())
						select dataItem).ToList())
					{
						args.DataItems.Add(item);
					}
					// Cached values are applied only for type 32 requests on the document named
					// SeriesNaming.LiveDataDocumentName. ToDictionary throws on duplicate
					// SerieIdentifierData keys, so two series sharing one identifier would fail
					// here.
					if (args.DataTypes.Any((DataType t) => (int)t == 32) && seriesDocumentModel.Name == SeriesNaming.LiveDataDocumentName)
					{
						new PlotSerializer(false).ApplyCachedItemValues(seriesDocumentModel.SeriesCollection.Select((Series serie) => new
						{
							serie = serie,
							plotOperation = new ch.AlraBex.Lantaria.Server.Services.DataManipulation.PlotOperation((CompositeIdentifier)(object)serie.DataModel.DataNodeIdentifier, serie.SeriesParameters.DataIdentifier.DataType > (DataType)33, false, -1.0, 0.0m, null, serie.SeriesParameters.FilterOscillationFrequency, ch.AlraBex.Lantaria.Common.Configuration.FilterType.RemoveBelow)
						}).ToDictionary(x => x.serie.SeriesParameters.DataIdentifier.SerieIdentifierData, x => x.plotOperation));
					}
				}
				ActiveDocument();
			}, _logger);
		}

		private void OnSeriesDocumentModelAddingDataToExternalDocumentRequested(SeriesDocumentModel sender, AddingDataToExternalDocumentRequestedEventArgs args)
		{
			// Only documents whose UsageMode is 0 count as targets. The query is deferred, so it
			// is evaluated when Any() is called.
			IEnumerable<SeriesDocumentModel> seriesDocumentModels = from d in _documentAndDockPanelManager.GetAllDocuments().Select((BaseDocument d) => d.Control).OfType<SeriesDocument>()
				where (int)d.SeriesDocumentViewModel.UsageMode == 0
				select d.SeriesDocumentViewModel.SeriesDocumentModel;
			List<AddDataToExternalDocumentRequestType> list = new List<AddDataToExternalDocumentRequestType>();
			if (seriesDocumentModels.Any())
			{
				// Request types 0 and 2 are offered only when every requested type is 32 and at
				// least one target document exists. Type 1 is always offered. All() is also true
				// for an empty DataTypes list.
				if (args.DataTypes.All((DataType x) => (int)x == 32))
				{
					list.Add((AddDataToExternalDocumentRequestType)0);
					list.Add((AddDataToExternalDocumentRequestType)2);
					list.Add((AddDataToExternalDocumentRequestType)1);
				}
				else
				{
					list.Add((AddDataToExternalDocumentRequestType)1);
				}
			}
			else
			{
				list.Add((AddDataToExternalDocumentRequestType)1);
			}
			args.AllowedRequestTypes = list.ToArray();
		}

		private void OnSeriesDocumentModelNameChanged(DocumentModel documentModel, EventArgs e)
		{
			((Control)this).Execute((Action)delegate
			{
				UpdateDocumentCaption((SeriesDocumentModel)documentModel);
			}, _logger);
		}

		private void OnIsLicensedChanged(SeriesDocument seriesDocument, EventArgs args)
		{
			// Menus are refreshed only when the license change concerns the active document.
			if (seriesDocument.Equals(_activeDocument))
			{
				UpdatePlotMenuAndToolbar(seriesDocument);
			}
		}

		private void OnSeriesDocumentDataAreaDragEnter(object sender, System.Windows.Forms.DragEventArgs args)
		{
			((Control)this).Execute((Action)delegate
			{
				Document draggedDocument = GetDraggedDocument(args);
				if (draggedDocument != null)
				{
					// Each pass asks the server to fill entity numbers, and the loop ends once
					// that returns null or any branch below accepts the drop. The first branch to
					// accept wins.
					for (DataIdentifier dataIdentifier = ((IDataIdentifierProvider)draggedDocument.Control).DataIdentifier; dataIdentifier != null; dataIdentifier = ((IDocument)draggedDocument).SeriesDocumentViewModel.SeriesDocumentModel.ServerSideCommands.FillSelectedEntityNumbers(dataIdentifier, refreshIfDataIncomplete: true))
					{
						DataEntity dataEntity = ((IDocument)draggedDocument).SeriesDocumentViewModel.SeriesDocumentModel.SeriesParameters.DataIdentifier.DataEntities.FirstOrDefault((DataEntity item) => item is Channel);
						if (dataEntity != null)
						{
							List<DataEntity> list = AccessibleHelper.AccessibleEntitiesByType(ClientCacheManager.CacheData, Resolvers.DataEntityResolver, dataIdentifier, new List<DataEntity> { dataEntity }, null).ToList();
							if (list.Any())
							{
								args.Effect = DragDropEffects.Copy;
								break;
							}
						}
						if (dataIdentifier.DataType.Equals((DataType)1) || dataIdentifier.DataType.Equals((DataType)33))
						{
							args.Effect = DragDropEffects.Copy;
							break;
						}
						List<DataEntity> list2 = AccessibleHelper.AccessibleEntitiesByType(ClientCacheManager.CacheData, Resolvers.DataEntityResolver, dataIdentifier, null, new List<DataEntity> { (DataEntity)7 }).ToList();
						// This branch sets Copy without breaking, so the loop may still go on to
						// fill and test the next identifier.
						if (list2.Count > 1 && !list2.Contains((DataEntity)3))
						{
							args.Effect = DragDropEffects.Copy;
						}
						if (dataIdentifier is MachineryDataIdentifier)
						{
							args.Effect = DragDropEffects.Copy;
							break;
						}
					}
				}
				else
				{
					// Drops that are not documents start as None and are accepted only when they
					// carry a DataItemSelection.
					args.Effect = DragDropEffects.None;
					if (args.Data.GetDataPresent(typeof(DataItemSelection)))
					{
						args.Effect = DragDropEffects.Copy;
					}
				}
			}, _logger);
		}

		private void OnSeriesDocumentDataAreaDragDrop(object sender, System.Windows.Forms.DragEventArgs args)
		{
			((Control)this).ExecuteTask(() => UpdateSeriesBasedOnDragAndDrop(args), _logger, "DragDrop");
		}

		private void OnPlotMousePossibleActionsChanged(object sender, MousePossibleActionEventArgs args)
		{
			((Control)this).Execute((Action)delegate
			{
				UpdatePlotMenuAndToolbar((SeriesDocument)sender);
			}, _logger);
		}

		private void OnTablePlotMouseLeftDataCell(TablePlot sender, EventArgs args)
		{
			((Control)this).Execute((Action)HandleTablePlotMouseLeftDataCell, _logger);
		}

		private void OnTablePlotMouseEnterDataCell(TablePlot tablePlot, SeriesDataIdentifierEventArgs args)
		{
			((Control)this).Execute((Action)delegate
			{
				// Only the hovered cell's cloned series is highlighted. Earlier browser states are
				// kept, and the simple configuration tree is left untouched.
				UpdateHighlightEntities(_mainViewModel.VisionManager.SelectedDocument?.SeriesDocumentModel.SeriesCollection, null, null, new List<Series> { args.SerieIdentifier.ClonedSerieObject }, null, null, null, null, null, null, purgeOldBrowsersState: false, withSimpleConfigurationTree: false, CancellationToken.None);
			}, _logger);
		}

		private void OnDataManagerDataAcquisitionStartedStopped(DataManager sender, EventArgs args)
		{
			((Control)this).ExecuteAsync((Action)UpdatePauseResumeCommand, _logger);
		}

		private void OnDataManagerBeginLoadingItems(DataManager sender, EventArgs args)
		{
			((Control)this).ExecuteAsync((Action)delegate
			{
				UpdateLoadingDataCommand(isLoadingData: true);
			}, _logger);
		}

		private void OnDataManagerLoadItemsFinished(DataManager sender, EventArgs args)
		{
			HandleDataManagerDataItemLoadingFinished();
		}

		private void OnTimeRangeModelTimeRangeChanged(TimeRangeModel sender, EventArgs args)
		{
			((Control)this).Execute((Action)UpdatePauseResumeCommand, _logger);
		}

		private void OnConfigurationTreeMouseEnteredConfigurationNode(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Controls.ConfigurationTreeNode> args)
		{
			((Control)this).Execute(delegate
			{
				// Hover highlighting is skipped for the computer and machinery root nodes.
				if (sender is ch.AlraBex.Lantaria.Controls.IConfigurationTree configurationTree && TypeExtension.IsEither<ch.AlraBex.Lantaria.Controls.ConfigurationTreeNode, ch.AlraBex.Lantaria.Controls.ConfigurationTreeNode>(args.Data, (ch.AlraBex.Lantaria.Controls.ConfigurationTreeNode)(object)TreeNode.ComputerNode, (ch.AlraBex.Lantaria.Controls.ConfigurationTreeNode)(object)TreeNode.MachineryNode))
				{
					UpdateHighlightConfigurationTreeNode(configurationTree, args.Data);
				}
			}, _logger);
		}

		private void OnConfigurationTreeMouseLeftConfigurationNode(object sender, EventArgs e)
		{
			((Control)this).Execute((Action)HandleConfigurationTreeMouseLeftConfigurationNode, _logger);
		}

		private void OnConfigurationTreeMouseEnteredDataEntitiesGridNode(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Controls.EntityGroupGridItem> args)
		{
			((Control)this).Execute(delegate
			{
				if (sender is ch.AlraBex.Lantaria.Controls.IConfigurationTree configurationTree)
				{
					UpdateHighlightGridDataEntityItem(configurationTree, args.Data);
				}
			}, _logger);
		}

		private void OnConfigurationTreeMouseLeftDataEntitiesGridNode(object sender, EventArgs e)
		{
			((Control)this).Execute((Action)HandleConfigurationTreeMouseLeftDataEntitiesGridNode, _logger);
		}

		private void OnConfigurationTreeMouseMovesOverDataEntitiesGridNode(object sender, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Controls.EntityGroupGridItem> args)
		{
			((Control)this).Execute(delegate
			{
				if (sender is ch.AlraBex.Lantaria.Controls.IConfigurationTree configurationTree)
				{
					UpdateHighlightGridDataEntityItem(configurationTree, args.Data);
				}
			}, _logger);
		}

		private void OnDockManagerActivePanelChanged(object sender, ActivePanelChangedEventArgs activePanelChangedEventArgs)
        {
            ch.AlraBex.Lantaria.Controls.ConfigurationTreeControl activeConfigurationTreeControl = null;
            if (((DockPanelEventArgs)activePanelChangedEventArgs).Panel == m_dockPanelHardwareView)
            {
                activeConfigurationTreeControl = _treeHardwareView;
            }
            else if (((DockPanelEventArgs)activePanelChangedEventArgs).Panel == m_dockPanelMachineryView)
            {
                activeConfigurationTreeControl = _treeMachineryView;
            }

            if (activeConfigurationTreeControl != null)
            {
                ((Control)this).Execute((Action)delegate
                {
                    HandleActiveConfigurationTreeControl(activeConfigurationTreeControl);
                }, _logger);
            }
        }

		private void OnTreeHardwareViewGridFilterVisibilityChanged(object sender, EventArgs eventArgs)
		{
			((Control)this).Execute((Action)delegate
			{
				// The grid filter visibility is mirrored between the two trees and kept in
				// _showDataEntityFilter. Setting the other tree may raise its own change event,
				// which writes back the same value.
				_showDataEntityFilter = _treeHardwareView.ShowGridFilter;
				_treeMachineryView.ShowGridFilter = _showDataEntityFilter;
			}, _logger);
		}

		private void OnTreeMachineryViewGridFilterVisibilityChanged(object sender, EventArgs eventArgs)
		{
			((Control)this).Execute((Action)delegate
			{
				_showDataEntityFilter = _treeMachineryView.ShowGridFilter;
				_treeHardwareView.ShowGridFilter = _showDataEntityFilter;
			}, _logger);
		}

		private void OnTreeHardwareViewGridFilterTextChanged(object sender, EventArgs eventArgs)
		{
			((Control)this).Execute((Func<string>)(() => _treeMachineryView.GridFilterText = _treeHardwareView.GridFilterText), _logger);
		}

		private void OnTreeMachineryViewGridFilterTextChanged(object sender, EventArgs eventArgs)
		{
			((Control)this).Execute((Func<string>)(() => _treeHardwareView.GridFilterText = _treeMachineryView.GridFilterText), _logger);
		}

		private void OnTabbedViewPopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
		{
			UserActionLogger.Log("Analytics", "TabbedViewPopupMenuShowing");
			((Control)this).Execute((Action)delegate
			{
				AddSendToMenu(e);
			}, _logger);
		}

		private void OnMenuItemRenameClick(object sender, EventArgs e)
		{
			UserActionLogger.Log("Analytics", "RenameDocumentClicked");
			((Control)this).Execute((Action)RenameActiveDocument, _logger);
		}

		private void OnDockManagerSizing(object sender, SizingEventArgs e)
		{
			UserActionLogger.Log("Analytics", "DockManagerSizing");
			((Control)this).Execute((Func<bool>)(() => _mainViewModel.PreviewMode != ApplicationPreviewMode.Design), _logger);
		}

		private void OnDockManagerPopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
		{
			UserActionLogger.Log("Analytics", "DockManagerPopupMenuShowing");
			// Docking a panel as a tabbed document is removed from the menu, which keeps tabs
			// reserved for documents.
			e.Menu.Remove(DockControllerCommand.DockAsTabbedDocument);
		}

		private void OnGraphicalSettingsChanged(object sender, EventArgs eventArgs)
		{
			((Control)this).Execute((Action)HandleGraphicalSettingsChanged, _logger);
		}
	}
}
