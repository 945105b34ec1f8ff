/*
 * Small holder classes nested in MainForm, each keeping the inputs of one operation in fields and
 * running that operation from an instance method. Most keep the form in owner and call back into
 * its private members, often a Handle... method, so the fields must be assigned before the method
 * runs; the constructors set nothing. The larger ones hold real logic. They add dropped entities
 * to a plot and rebuild the related-entities context menu. They switch the active document across
 * a layout, load data interfaces from paths, rebuild the plot menu and toolbar, and tear the form
 * down in a fixed order.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraBars.Docking2010.Views;
	using global::ObvaFen.Plot.Winform.Documents;
	using ch.AlraBex.Lantaria;
	using ch.AlraBex.Lantaria.Actions;
	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.Common.Configuration.Items;
	using ch.AlraBex.Lantaria.Controls;
	using ch.AlraBex.Lantaria.Client.Core;
	using ch.AlraBex.Lantaria.Client.DataInterfaces;
	using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
	using ch.AlraBex.Lantaria.Client.Plot;
	using ch.AlraBex.Lantaria.Client.Vision.Properties;
	using ch.AlraBex.Lantaria.Client.Vision.Settings;
	using ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout;
	using ch.AlraBex.Lantaria.Client.Winform;
	using ch.AlraBex.Lantaria.Forms;
	using ch.AlraBex.Lantaria.Settings;
	using ch.AlraBex.Lantaria.Utility;
	using Document = DevExpress.XtraBars.Docking2010.Views.Tabbed.Document;
	using IDocument = ch.AlraBex.Lantaria.Client.Winform.IDocument;

	public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
	{
		private sealed partial class DragDropClosure
		{
			/// <summary>
			/// Adds to the dropped-on series document those dropped nodes that are entities whose
			/// data type the document's model supports, passing only their identifiers to the plot
			/// data manager.
			/// </summary>
			internal void AddDroppedEntities()
			{
				try
				{
					// The Where and Select below are lazy, so the filter and projection run inside
					// AddEntities and anything they throw is still inside this try.
					this.mq._mainViewModel.CoreManager.PlotDataManager.AddEntities(
					this.dragDropArgs.ConfigurationNodes.OfType<ILantariaEntity>()
						.Where(this.mr ?? (this.mr = (ILantariaEntity e) =>
						{
							return this.seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.IsDataTypeSupported(e.DataType);
						})).Select((ILantariaEntity e) => {
						return e.Identifier;
					} ), 
					this.seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel);
				}
				catch (ArgumentOutOfRangeException ex)
				{
					// An ArgumentOutOfRangeException from AddEntities is treated as too many
					// series: it is logged at Information level only, and the user sees the
					// per-plot maximum in an error box.
					MainForm._logger.Information(ex, null, Array.Empty<object>());
					// The message-box delegate is cached in ms the same way as the filter in mr.
					this.mq.InvokeIfRequired(this.ms ?? (this.ms = delegate()
					{
						LantariaMessageBox.ShowError(this.mq, string.Format(Resources.Plot_ToManySeries, this.seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.MaximumNumberOfSeriesPerPlot));
					}));
				}
			}
		}

		/// <summary>
		/// Holds the tree control and form needed to rebuild the related-entities entries of the
		/// tree's data-entity context menu.
		/// </summary>
		private sealed class RelatedEntitiesMenuClosure
		{
			public ConfigurationTreeControl treeControl;

			public MainForm owner;

			public RelatedEntitiesMenuClosure()
			{
			}

			/// <summary>
			/// Rebuilds the related-entities menu entries for the current selection, keeping every
			/// other context menu item.
			/// </summary>
			internal void UpdateRelatedEntitiesContextMenuItems()
			{
				// Earlier related entries are recognised by their Tag type and removed first, so
				// they vanish even when the new selection gets none. ToArray fixes the filtered
				// result before the property is reassigned.
				this.treeControl.DataEntitiesNodesContextMenuItems = 
				this.treeControl.DataEntitiesNodesContextMenuItems.Where((BarItem i) => !(i.Tag is RelatedEntitiesContextMenuItem)).ToArray();
				// Related entries are built only for a single selected entity. With zero or two
				// selected entities the menu keeps no related entries.
				if (this.treeControl.SelectedEntities.Count() == 1)
				{
					var list = new List<BarButtonItem>();
					foreach (var item in DataEntityContextMenuProvider.GetRelatedEntitiesContextMenuItems(
						this.treeControl.SelectedEntities.Single(), 
						this.owner._mainViewModel.CoreManager.ActiveConfiguration))
					{
						BarButtonItem barButtonItem = new BarButtonItem
						{
							Caption = item.Name,
							Tag = item
						};
						// Each button keeps its RelatedEntitiesContextMenuItem in Tag, which the
						// shared click handler reads to know what to select.
						barButtonItem.ItemClick += this.owner.OnSelectRelatedItemsContextMenuItemClick;
						list.Add(barButtonItem);
					}

					// The menu property is assigned again only when at least one related entry
					// exists.
					if (list.Any())
					{
						IEnumerable<BarItem> items = 
						Enumerable.Concat(this.treeControl.DataEntitiesNodesContextMenuItems.ToArray(), list);
						this.treeControl.DataEntitiesNodesContextMenuItems = items;
					}
				}
			}
		}

		/// <summary>
		/// Holds what is needed to switch the active document through the documents of the active
		/// layout, then restore the selected ones.
		/// </summary>
		private sealed class ForcePlotsDrawingClosure
		{
			public MainForm owner;

			/// <summary>
			/// When true, every series document of the active layout is used instead of the export
			/// subset.
			/// </summary>
			public bool print;

			public Func<ISeriesDocument, BaseDocument> allDocumentSelector;

			public Func<ISeriesDocument, BaseDocument> exportDocumentSelector;

			public Action<Document> activateDocument;

			public ForcePlotsDrawingClosure()
			{
			}

			/// <summary>
			/// Makes each target document of the active layout active in turn, restores the
			/// documents that were selected, then blocks the calling thread for a fixed delay.
			/// </summary>
			internal void ForcePlotsDrawing()
			{
				IEnumerable<ISeriesDocument> allSeriesDocumentsOfActiveDocumentLayout = this.owner.GetAllSeriesDocumentsOfActiveDocumentLayout();
				// The target set is all series documents when printing, otherwise those from
				// GetSeriesDocumentsToExport.
				IEnumerable<ISeriesDocument> seriesDocumentsToExport = this.print ? allSeriesDocumentsOfActiveDocumentLayout : this.owner.GetSeriesDocumentsToExport();
				IEnumerable<ISeriesDocument> source = allSeriesDocumentsOfActiveDocumentLayout;
				Func<ISeriesDocument, BaseDocument> selector;
				// Both selectors map a series document to its view document in the active layout;
				// each is built on first use and cached in its field.
				if ((selector = this.allDocumentSelector) == null)
				{
					this.allDocumentSelector = (selector = delegate(ISeriesDocument d)
					{
						return this.owner._documentAndDockPanelManager.GetDocument(this.owner.m_activeDocumentLayout.DocumentLayoutViewModel.Id, d);
					});
				}
				// Materialised with ToArray so the lookups run once, against the layout that is
				// active now.
				BaseDocument[] array = source.Select(selector).ToArray<BaseDocument>();
				Func<ISeriesDocument, BaseDocument> selector2;
				if ((selector2 = this.exportDocumentSelector) == null)
				{
					this.exportDocumentSelector = (selector2 = delegate(ISeriesDocument d)
					{
						return this.owner._documentAndDockPanelManager.GetDocument(this.owner.m_activeDocumentLayout.DocumentLayoutViewModel.Id, d);
					});
				}
				IEnumerable<BaseDocument> enumerable = seriesDocumentsToExport.Select(selector2).ToArray<BaseDocument>();
				// Only tabbed documents of the layout that are currently selected count as
				// selected.
				IEnumerable<Document> enumerable2 = (from d in array.OfType<Document>()
				where d.IsSelected
				select d).ToArray<Document>();
				// Targets that are already selected are skipped here. Example: with targets A, B,
				// C and only B selected, A and C become active in that order, then B is made
				// active again below.
				foreach (BaseDocument item in enumerable.Except(enumerable2))
				{
					this.owner._documentAndDockPanelManager.ActiveDocument = item;
				}
				// Reactivating the selected documents last leaves the user's selection as it was
				// before.
				enumerable2.ForEach(this.activateDocument ?? (this.activateDocument = delegate(Document ad)
				{
					this.owner._documentAndDockPanelManager.ActiveDocument = ad;
				}));
				// The wait happens on the calling thread after all activations.
				Thread.Sleep(MainForm.SLEEP_DELAY_AFTER_FORCE_PLOTS_DRAWING);
			}

			/// <summary>
			/// Performs the same layout lookup as the selector delegates in ForcePlotsDrawing.
			/// </summary>
			internal BaseDocument GetDocumentOfLayout(ISeriesDocument d)
			{
				return this.owner._documentAndDockPanelManager.GetDocument(this.owner.m_activeDocumentLayout.DocumentLayoutViewModel.Id, d);
			}

			internal BaseDocument GetDocumentToExport(ISeriesDocument d)
			{
				return this.owner._documentAndDockPanelManager.GetDocument(this.owner.m_activeDocumentLayout.DocumentLayoutViewModel.Id, d);
			}

			internal void ActivateDocument(Document ad)
			{
				this.owner._documentAndDockPanelManager.ActiveDocument = ad;
			}
		}

		/// <summary>
		/// Predicate holder that tells whether a document differs from plotDocument.
		/// </summary>
		private sealed class OtherDocumentFilter
		{
			public IDocument plotDocument;

			public OtherDocumentFilter()
			{
			}

			internal bool IsOtherDocument(IDocument d)
			{
				// IDocument is an interface type, so != here compares references: a document
				// counts as other unless it is the same instance.
				return d != this.plotDocument;
			}
		}

		/// <summary>
		/// Collects the data interfaces created from a set of paths, plus a text for each path that
		/// failed.
		/// </summary>
		private sealed class DataInterfaceLoadClosure
		{
			public List<string> notLoadedMessages;

			public List<IDataInterface> dataInterfaceList;

			public MainForm owner;

			public DataInterfaceLoadClosure()
			{
			}

			/// <summary>
			/// Creates one data interface from path i; each outcome appends to exactly one of the
			/// two lists.
			/// </summary>
			internal void LoadDataInterface(string i)
			{
				try
				{
					var dataInterface = DataInterfaceProvider.Create(i);
					if (dataInterface == null)
					{
						// A null result is recorded as a failure, prefixed with the file name
						// only, not the full path.
						this.notLoadedMessages.Add(Path.GetFileName(i) + global::StringTable.Get(24480));
					}
					else
					{
						this.dataInterfaceList.Add(dataInterface);
					}
				}
				catch (ApplicationException ex)
				{
					// Only ApplicationException is recorded with its message; other exception
					// types leave this method.
					this.notLoadedMessages.Add(Path.GetFileName(i) + global::StringTable.Get(24550) + ex.Message);
				}
			}

			internal void ShowNotLoadedMessages()
			{
				// Shows a header, a blank line and the collected failure texts;
				// JoinWithNewLineXMore receives 5.
				LantariaMessageBox.ShowError(this.owner, Resources.Error, Resources.DataInterfaceConnectionFailedHeader + Environment.NewLine + Environment.NewLine + this.notLoadedMessages.JoinWithNewLineXMore(5));
			}

			/// <summary>
			/// Uses the collected interfaces either to start a project or to extend the open one.
			/// </summary>
			internal void AddDataInterfaces()
			{
				// With no project manager there is no open project, so a new project is created
				// from the list.
				if (this.owner._uiProjectManager == null)
				{
					this.owner.CreateNewProject(this.dataInterfaceList, null);
					return;
				}
				// With an open project the interfaces are added through the facade with an empty
				// removal set.
				this.owner._mainViewModel.CoreManager.DataInterfaceFacade.AddRemoveDataInterfaces(this.dataInterfaceList, Enumerable.Empty<IDataInterface>());
			}
		}

		private sealed class PlotMenuClosure
		{
			public MainForm owner;

			public SeriesDocument seriesDocument;

			public PlotMenuClosure()
			{
			}

			/// <summary>
			/// Replaces the main Plot submenu and the plot toolbar with the entries of
			/// seriesDocument.
			/// </summary>
			internal void UpdatePlotMenu()
			{
				// Both bars are cleared first, so entries from a previous document never remain.
				this.owner.m_barSubItemPlot.ItemLinks.Clear();
				this.owner.m_barPlot.ItemLinks.Clear();
				foreach (BarItemLink barItemLink in this.seriesDocument.PopupMenuItems)
				{
					// The BeginGroup flag of each source link is carried over, keeping the
					// separators of the document's popup menu.
					this.owner.m_barSubItemPlot.ItemLinks.Add(barItemLink.Item, barItemLink.BeginGroup);
				}
				PlotToolbarHelper.UpdatePlotToolbar(this.owner.m_barPlot, this.seriesDocument);
			}
		}

		private sealed class DisposeClosure
		{
			public MainForm owner;

			public bool disposing;

			public Action disposeComponentsAction;

			public DisposeClosure()
			{
			}

			/// <summary>
			/// Releases the form's controllers, managers and event subscriptions, then disposes its
			/// components through Invoke.
			/// </summary>
			internal void DisposeResources()
			{
				try
				{
					// The settings singleton can outlive the form, so the handler is removed
					// first; otherwise the event would keep a reference to this form.
					LantariaSingletonSettingsBase<GraphicalSettings>.Instance.SettingChanged -= 
						this.owner.OnGraphicalSettingsChanged;
					// Each member's events are unregistered before it is disposed, and only when
					// the member exists, so teardown of a partly built form does not hit null.
					if (this.owner._documentAndDockPanelManager != null)
					{
						this.owner.UnregisterDocumentAndDockPanelManagerEvents();
						this.owner._documentAndDockPanelManager.Dispose();
					}
					if (this.owner._clipboardController != null)
					{
						this.owner.UnregisterClipboardControllerEvents();
						this.owner._clipboardController.Dispose();
					}
					if (this.owner._viewMenuController != null)
					{
						this.owner._viewMenuController.Dispose();
					}
					if (this.owner._documentMenuController != null)
					{
						this.owner._documentMenuController.Dispose();
					}
					if (this.owner._uiProjectManager != null)
					{
						this.owner._uiProjectManager.Dispose();
					}
					if (this.owner._treeHardwareView != null)
					{
						this.owner.UnregisterHardwareViewEvents();
					}
					if (this.owner._treeMachineryView != null)
					{
						this.owner.UnregisterMachineryViewEvents();
					}
					// Data manager and core manager events are unregistered only when a core
					// manager exists; the main view model is disposed last.
					if (this.owner._mainViewModel.CoreManager != null)
					{
						if (this.owner._mainViewModel.CoreManager.PlotDataManager != null)
						{
							this.owner.UnregisterDataManagerEvents();
						}
						this.owner.UnregisterCoreManagerEvents();
						this.owner._mainViewModel.TimeRangeModeInitialized -= 
							this.owner.OnMainViewModelTimeRangeModeInitialized;
						this.owner._mainViewModel.DocumentLayoutViewModelAdded -= 
							this.owner.OnDocumentLayoutViewModelAdded;
						this.owner._mainViewModel.DocumentLayoutViewModelRemoved -= 
							this.owner.OnDocumentLayoutViewModelRemoved;
						this.owner._mainViewModel.DocumentLayoutsViewModelsInitialized -= 
							this.owner.OnMainViewModelDocumentLayoutsViewModelsInitialized;
						this.owner._mainViewModel.Dispose();
					}
				}
				catch (Exception ex)
				{
					// Any failure is logged and swallowed; the steps after the failing one in the
					// try are skipped.
					MainForm._logger.Error(ex, global::StringTable.Get(24497));
				}
				// Component disposal sits outside the try, so it runs even when the cleanup above
				// failed; the delegate is cached in disposeComponentsAction.
				this.owner.Invoke(this.disposeComponentsAction ?? (this.disposeComponentsAction = this.DisposeComponents));
			}

			internal void DisposeComponents()
			{
				// Designer components are disposed only on an explicit dispose, while the base
				// dispose always runs with the same flag.
				if (this.disposing && this.owner.components != null)
				{
					this.owner.components.Dispose();
				}
				this.owner.BaseDispose(this.disposing);
			}
		}

		private sealed class RelatedItemsClickClosure
		{
			public ItemClickEventArgs itemClickEventArgs;

			public MainForm owner;

			public RelatedItemsClickClosure()
			{
			}

			/// <summary>
			/// Selects in the hardware tree the entities tied to a clicked related-entities menu
			/// entry and shows the hardware panel.
			/// </summary>
			internal void SelectRelatedEntities()
			{
				// Nothing happens when the item is null, its Tag is another type, or the related
				// list is empty.
				if (itemClickEventArgs.Item?.Tag is RelatedEntitiesContextMenuItem relatedEntitiesContextMenuItem && relatedEntitiesContextMenuItem.RelatedDataEntities.Any())
				{
					this.owner._treeHardwareView.SelectDataEntities(relatedEntitiesContextMenuItem.RelatedDataEntities);
					this.owner.SetHardwareViewDockingPanelVisibility(DockVisibility.Visible);
				}
			}
		}

		private sealed class StatusBarRefreshClosureA
		{
			public MainForm owner;

			public string msg;

			public StatusBarRefreshClosureA()
			{
			}

			internal void RefreshStatusBar()
			{
				// Passes the stored msg to the form's status bar refresh.
				this.owner.RefreshStatusBar(this.msg);
			}
		}

		private sealed class StatusBarRefreshClosureB
		{
			public MainForm owner;

			public string msg;

			public StatusBarRefreshClosureB()
			{
			}

			internal void RefreshStatusBar()
			{
				// Passes the stored msg to the form's status bar refresh.
				this.owner.RefreshStatusBar(this.msg);
			}
		}

		private sealed class StatusBarRefreshClosureC
		{
			public MainForm owner;

			public string msg;

			public StatusBarRefreshClosureC()
			{
			}

			internal void RefreshStatusBar()
			{
				// Passes the stored msg to the form's status bar refresh.
				this.owner.RefreshStatusBar(this.msg);
			}
		}

		private sealed class ActiveConfigurationChangedClosure
		{
			public MainForm owner;

			public ActiveConfigurationChangedEventArgs args;

			public ActiveConfigurationChangedClosure()
			{
			}

			/// <summary>
			/// Unpacks the stored event arguments into the three values
			/// HandleActiveConfigurationChanged takes.
			/// </summary>
			internal void HandleChange()
			{
				this.owner.HandleActiveConfigurationChanged(
					this.args.PreviousConfiguration,
					this.args.NewConfiguration,
					this.args.ConfigurationNodeMatchingInfos);
			}
		}

		private sealed class ConnectionsChangedClosure
		{
			public MainForm owner;

			public EventArgs args;

			public ConnectionsChangedClosure()
			{
			}

			internal void HandleChange()
			{
				this.owner.HandleCoreManagerConnectionsChanged(this.args);
			}
		}

		private sealed class DataInterfaceUpdateClosure
		{
			public MainForm owner;

			public DataInterfacesUpdateEventArgs args;

			public DataInterfaceUpdateClosure()
			{
			}

			internal void HandleUpdate()
			{
				this.owner.HandleDataInterfaceRequiresUpdate(this.args);
			}
		}

		private sealed class LayoutViewModelAddedClosure
		{
			public MainForm owner;

			public DocumentLayoutViewModelAddedEventArgs args;

			public LayoutViewModelAddedClosure()
			{
			}

			internal void HandleAdded()
			{
				// Passes only the new layout view model on, not the whole event arguments.
				this.owner.HandleProjectViewModelAdded(this.args.DocumentLayoutViewModel);
			}
		}

		private sealed class LayoutViewModelRemovedClosure
		{
			public MainForm owner;

			public DocumentLayoutViewModelRemovedEventArgs args;

			public LayoutViewModelRemovedClosure()
			{
			}

			internal void HandleRemoved()
			{
				this.owner.HandleProjectViewModelRemoved(this.args.DocumentLayoutViewModel);
			}
		}

		private sealed class DocumentAddedClosure
		{
			public MainForm owner;

			public IDocumentLayout documentLayout;

			public DocumentAddedEventArgs args;

			public DocumentAddedClosure()
			{
			}

			/// <summary>
			/// The layout id is read from documentLayout when this method runs, not when the fields
			/// were set.
			/// </summary>
			internal void HandleAdded()
			{
				this.owner.HandleDocumentAdded(this.documentLayout.DocumentLayoutViewModel.Id, this.args.Document);
			}
		}

		private sealed class DocumentRemovedClosure
		{
			public MainForm owner;

			public IDocumentLayout documentLayout;

			public DocumentRemovedEventArgs args;

			public DocumentRemovedClosure()
			{
			}

			internal void HandleRemoved()
			{
				this.owner.HandleDocumentRemoved(this.documentLayout.DocumentLayoutViewModel.Id, this.args.Document);
			}
		}

		private sealed class AllDocumentsRemovedClosure
		{
			public MainForm owner;

			public IDocumentLayout documentLayout;

			public AllDocumentsRemovedClosure()
			{
			}

			internal void HandleRemoved()
			{
				this.owner.HandleAllDocumentsRemoved(this.documentLayout.DocumentLayoutViewModel.Id);
			}
		}

		private sealed class ActiveDocumentChangedClosure
		{
			public MainForm owner;

			public IDocumentLayout documentLayout;

			public ActiveDocumentChangedClosure()
			{
			}

			internal void HandleChange()
			{
				this.owner.HandleActiveDocumentModelChanged(this.documentLayout);
			}
		}

		private sealed class CreateDocumentClosure
		{
			public MainForm owner;

			public PlotType plotType;

			public CreateDocumentClosure()
			{
			}

			internal void CreateDocument()
			{
				this.owner.CreateDocument(this.plotType);
			}
		}

		private sealed class ActivePanelChangedClosure
		{
			public MainForm owner;

			public ActivePanelChangedEventArgs e;

			public ActivePanelChangedClosure()
			{
			}

			internal void HandleChange()
			{
				this.owner.HandleActivePanelChanged(this.e);
			}
		}

		private sealed class DocumentClosingClosure
		{
			public MainForm owner;

			public BaseDocumentClosingEventArgs e;

			public DocumentClosingClosure()
			{
			}

			/// <summary>
			/// Returns the form's answer for the closing document to the caller.
			/// </summary>
			internal bool HandleClosing()
			{
				return this.owner.HandleDocumentClosing(this.e.Document);
			}

			internal void HandleClosed()
			{
				this.owner.HandleDocumentClosed(this.e.Document);
			}
		}

		private sealed class OpenProjectClosure
		{
			public MainForm owner;

			public FileEntry obj;

			public OpenProjectClosure()
			{
			}

			internal void OpenProject()
			{
				this.owner.HandleOnHomePageOpenProjectAsked(this.obj);
			}
		}

		private sealed class ConnectToDataSourceClosure
		{
			public MainForm owner;

			public DataSourceEntry obj;

			public ConnectToDataSourceClosure()
			{
			}

			internal void ConnectToDataSource()
			{
				this.owner.HandleOnHomePageConnectToDataSourceAsked(this.obj);
			}
		}

		private sealed class HelpActionClosure
		{
			public HelpAction helpAction;

			public HelpActionClosure()
			{
			}

			/// <summary>
			/// Needs no form reference; the stored action goes straight to the static help handler.
			/// </summary>
			internal void ShowHelp()
			{
				LantariaHelp.HandleOnHelpActionAsked(this.helpAction);
			}
		}

		private sealed class CutEnabledClosure
		{
			public MainForm owner;

			public ClipboardController clipboardController;

			public CutEnabledClosure()
			{
			}

			internal void UpdateCutEnabled()
			{
				// CanCut is read when this method runs, so the button follows the controller's
				// state at that moment.
				this.owner.m_barButtonItemCut.Enabled = this.clipboardController.CanCut;
			}
		}

		private sealed class CopyEnabledClosure
		{
			public MainForm owner;

			public ClipboardController clipboardController;

			public CopyEnabledClosure()
			{
			}

			internal void UpdateCopyEnabled()
			{
				// CanCopy is read when this method runs.
				this.owner.m_barButtonItemCopy.Enabled = this.clipboardController.CanCopy;
			}
		}

		private sealed class PasteEnabledClosure
		{
			public MainForm owner;

			public ClipboardController clipboardController;

			public PasteEnabledClosure()
			{
			}

			internal void UpdatePasteEnabled()
			{
				// CanPaste is read when this method runs.
				this.owner.m_barButtonItemPaste.Enabled = this.clipboardController.CanPaste;
			}
		}

		private sealed class HardwareNodesToDocumentClosure
		{
			public MainForm owner;

			public bool altKey;

			public HardwareNodesToDocumentClosure()
			{
			}

			/// <summary>
			/// Sends the selected hardware tree nodes to the active series document, tagged with
			/// the Hardware view.
			/// </summary>
			internal void SetData()
			{
				// The last argument is the negation of altKey, so with altKey true this passes
				// false.
				this.owner.SetDataToActiveSeriesDocument(
					this.owner._treeHardwareView.SelectedConfigurationNodes,
					ConfigurationView.Hardware,
					!this.altKey);
			}
		}

		private sealed class HardwareEntitiesToPlotClosure
		{
			public MainForm owner;

			public bool altKey;

			public HardwareEntitiesToPlotClosure()
			{
			}

			internal void SetData()
			{
				// Unlike the node variant, this passes the selected entities to the active plot
				// and adds no view tag.
				this.owner.SetDataToActivePlot(
					this.owner._treeHardwareView.SelectedEntities,
					!this.altKey);
			}
		}

		private sealed class MachineryNodesToDocumentClosure
		{
			public MainForm owner;

			public bool altKey;

			public MachineryNodesToDocumentClosure()
			{
			}

			internal void SetData()
			{
				this.owner.SetDataToActiveSeriesDocument(
					this.owner._treeMachineryView.SelectedConfigurationNodes,
					ConfigurationView.Machinery,
					!this.altKey);
			}
		}

		private sealed class MachineryEntitiesToPlotClosure
		{
			public MainForm owner;

			public bool altKey;

			public MachineryEntitiesToPlotClosure()
			{
			}

			internal void SetData()
			{
				this.owner.SetDataToActivePlot(
					this.owner._treeMachineryView.SelectedEntities,
					!this.altKey);
			}
		}

		private sealed class HardwareDoubleClickClosure
		{
			public MainForm owner;

			public ConfigurationTreeNodeDoubleClickedEventArgs args;

			public bool altKey;

			public HardwareDoubleClickClosure()
			{
			}

			internal void SetData()
			{
				// Uses the nodes carried by the double-click arguments rather than the tree's
				// current selection.
				this.owner.SetDataToActiveSeriesDocument(
					this.args.ConfigurationNodes,
					ConfigurationView.Hardware,
					!this.altKey);
			}
		}

		private sealed class MachineryDoubleClickClosure
		{
			public MainForm owner;

			public ConfigurationTreeNodeDoubleClickedEventArgs args;

			public bool altKey;

			public MachineryDoubleClickClosure()
			{
			}

			internal void SetData()
			{
				this.owner.SetDataToActiveSeriesDocument(
					this.args.ConfigurationNodes,
					ConfigurationView.Machinery,
					!this.altKey);
			}
		}

		private sealed class HardwareSelectionToPlotClosure
		{
			public MainForm owner;

			public bool altKey;

			public HardwareSelectionToPlotClosure()
			{
			}

			internal void SetData()
			{
				this.owner.SetDataToActivePlot(
					this.owner._treeHardwareView.SelectedEntities,
					!this.altKey);
			}
		}

		private sealed class MachinerySelectionToPlotClosure
		{
			public MainForm owner;

			public bool altKey;

			public MachinerySelectionToPlotClosure()
			{
			}

			internal void SetData()
			{
				this.owner.SetDataToActivePlot(
					this.owner._treeMachineryView.SelectedEntities,
					!this.altKey);
			}
		}

		private sealed class NewPlotClosure
		{
			public MainForm owner;

			public SeriesDocumentModel seriesDocumentModel;

			public AddDataToExternalDocumentRequestedEventArgs args;

			public NewPlotClosure()
			{
			}

			/// <summary>
			/// Passes the model and the data identifiers and request type from the stored request
			/// arguments to the form.
			/// </summary>
			internal void SetDataToNewPlot()
			{
				this.owner.SetDataToNewPlot(
					this.seriesDocumentModel,
					this.args.DataIdentifierByDataType,
					this.args.RequestType);
			}
		}

		private sealed partial class ExternalDocumentRequestClosure
		{
			public SeriesDocumentModel sender;

			public IEnumerable<SeriesDocumentModel> seriesDocumentModels;

			public SeriesDocumentModel sourceSeriesDocumentModel;

			public ExternalDocumentRequestClosure()
			{
			}

			/// <summary>
			/// True for every series document whose model is not the sender's model.
			/// </summary>
			internal bool IsNotSender(SeriesDocument d)
			{
				return d.SeriesDocumentViewModel.SeriesDocumentModel != this.sender;
			}
		}
	}
}
