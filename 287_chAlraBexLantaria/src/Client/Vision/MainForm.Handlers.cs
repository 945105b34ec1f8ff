using System;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Utility;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public partial class MainForm
    {
        private bool? IsClosedAfterShuttingDown { get; set; }

        private CoreProject CurrentProject => _mainViewModel.CoreManager?.Project;

        private void OnProjectCreated(VisionCoreManager sender, EventArgs args)
        {
            this.Execute(HandleProjectCreated, _logger);
        }

        private void OnProjectOpened(VisionCoreManager sender, EventArgs args)
        {
            this.Execute(HandleProjectOpened, _logger);
        }

        private void OnProjectClosed(ICoreProjectManager sender, EventArgs args)
        {
            this.Execute(HandleProjectClosed, _logger);
        }

        private void OnBeforeProjectClosed(ICoreProjectManager sender, EventArgs args)
        {
            this.Execute(HandleBeforeProjectClosed, _logger);
        }

        private void OnCoreManagerConnectionsChanged(IDataHandlingDataProvider sender, EventArgs args)
        {
            this.Execute(() => HandleCoreManagerConnectionsChanged(args), _logger);
        }

        private void OnCoreManagerDataInterfacesRequireUpdate(ICoreProjectManager sender, DataInterfacesUpdateEventArgs args)
        {
            this.Execute(() => HandleDataInterfaceRequiresUpdate(args), _logger);
        }

        private void OnProjectDisplayedServerNameChanged(VisionCoreManager sender, EventArgs args)
        {
            this.Execute(HandleDisplayedServerNameChanged, _logger);
        }

        private void OnActiveConfigurationChanged(ICoreProjectManager sender, ActiveConfigurationChangedEventArgs args)
        {
            this.Execute(() => HandleActiveConfigurationChanged(args.PreviousConfiguration, args.NewConfiguration, args.ConfigurationNodeMatchingInfos), _logger);
        }

        private void OnDocumentLayoutViewModelAdded(CoreProject sender, DocumentLayoutViewModelAddedEventArgs args)
        {
            this.Execute(() => HandleProjectViewModelAdded(args.DocumentLayoutViewModel), _logger);
        }

        private void OnDocumentLayoutViewModelRemoved(CoreProject sender, DocumentLayoutViewModelRemovedEventArgs args)
        {
            this.Execute(() => HandleProjectViewModelRemoved(args.DocumentLayoutViewModel), _logger);
        }

        private void OnProjectActiveDocumentsLayoutModelChanged(CoreProject sender, EventArgs args)
        {
            this.Execute(HandleActiveDocumentsLayoutChanged, _logger);
        }

        private void OnActiveViewDocumentAdded(IDocumentLayout sender, DocumentAddedEventArgs args)
        {
            this.Execute(() => HandleDocumentAdded(sender.DocumentLayoutViewModel.Id, args.Document), _logger);
        }

        private void OnActiveViewDocumentRemoved(IDocumentLayout sender, DocumentRemovedEventArgs args)
        {
            this.Execute(() => HandleDocumentRemoved(sender.DocumentLayoutViewModel.Id, args.Document), _logger);
        }

        private void OnActiveViewAllDocumentsRemoved(IDocumentLayout sender, EventArgs args)
        {
            this.Execute(() => HandleAllDocumentsRemoved(sender.DocumentLayoutViewModel.Id), _logger);
        }

        private void OnActiveViewActiveDocumentChanged(IDocumentLayout sender, ActiveDocumentChangedEventArgs args)
        {
            this.Execute(() => HandleActiveDocumentModelChanged(sender), _logger);
        }

        private void OnDocumentAndDockPanelManagerActiveDocumentChanged(object sender, ActiveBaseDocumentChangedEventArgs args)
        {
            this.Execute(HandleActiveDocumentChanged, _logger);
        }

        private void OnMainFormDragEnter(object sender, DragEventArgs args)
        {
            this.Execute(() => HandleFormDragEnter(args), _logger);
        }

        private void OnMainFormDragDrop(object sender, DragEventArgs args)
        {
            this.Execute(() => HandleFormDragDrop(args), _logger);
        }

        private void OnNewProjectClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnNewProjectClick));
            this.ExecuteTask(CreateNewProject, _logger, "Creating a project");
        }

        private void OnOpenProjectClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnOpenProjectClick));
            this.Execute(OpenProject, _logger);
        }

        private void OnCloseProjectClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnCloseProjectClick));
            this.Execute(() => CloseProject(), _logger);
        }

        private void OnSaveProjectClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnSaveProjectClick));
            this.Execute(() => SaveProject(), _logger);
        }

        private void OnSaveProjectAsClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnSaveProjectAsClick));
            this.Execute(() => SaveProjectAs(), _logger);
        }

        private async void OnPrintClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnPrintClick));
            await Print(true);
        }

        private void OnPrintPreviewClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnPrintPreviewClick));
            PrintPreview(true);
        }

        private void OnExitClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnExitClick));
            Close();
        }

        private void OnBarButtonItemStartStopItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemStartStopItemClick));
            this.Execute(TogglePauseResume, _logger);
        }

        private void OnBarButtonItemUnitPreferencesItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemUnitPreferencesItemClick));
            this.Execute(DisplayUnitPreferences, _logger);
        }

        private void OnBtnToolsOptionsClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBtnToolsOptionsClick));
            this.Execute(DisplaySettingsDialogBox, _logger);
        }

        private void OnDataSourceManagerClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnDataSourceManagerClick));
            this.Execute(OpenDataSourceManager, _logger);
        }

        private void OnBarButtonItemReportClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemReportClick));
            CreateReport();
        }

        private void OnDockClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnDockClick));
            this.Execute(DockActiveDockPanel, _logger);
        }

        private void OnDockTabbedClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnDockTabbedClick));
            this.Execute(DockActiveDocument, _logger);
        }

        private void OnFloatClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnFloatClick));
            this.Execute(SetFloating, _logger);
        }

        private void OnBarButtonItemFullScreenItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemFullScreenItemClick));
            this.Execute(HandleUpdateFullScreenMode, _logger);
        }

        private void OnBarButtonItemHardwareViewClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemHardwareViewClick));
            this.Execute(() => SetHardwareViewDockingPanelVisibility(DockVisibility.Visible), _logger);
        }

        private void OnBarButtonItemMachineryViewClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemMachineryViewClick));
            this.Execute(() => SetMachineryViewDockingPanelVisibility(DockVisibility.Visible), _logger);
        }

        private void OnBarButtonItemProjectExplorerItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemProjectExplorerItemClick));
            this.Execute(() => SetProjectManagerDockingPanelVisibility(DockVisibility.Visible), _logger);
        }

        private void OnBarButtonItemTimeRangeClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemTimeRangeClick));
            this.Execute(() => SetTimeRangeDockingPanelVisibility(DockVisibility.Visible), _logger);
        }

        private void OnBarButtonItemCutItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemCutItemClick));
            this.Execute(() => _clipboardController.ActiveClipboardEditableControl?.Cut(), _logger);
        }

        private void OnBarButtonItemCopyItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemCopyItemClick));
            this.Execute(() => _clipboardController.ActiveClipboardEditableControl?.Copy(), _logger);
        }

        private void OnBarButtonItemPasteItemClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnBarButtonItemPasteItemClick));
            this.Execute(() => _clipboardController.ActiveClipboardEditableControl?.Paste(), _logger);
        }

        private void OnHelpButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is ch.AlraBex.Lantaria.Actions.HelpAction helpAction)
            {
                UserActionLogger.Log(nameof(MainForm), nameof(OnHelpButtonItemClick), helpAction.Name);
                this.Execute(() => ExecuteHelpAction(helpAction), _logger);
            }
        }

        private void OnPlottingBarButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is IDocumentType documentType)
            {
                UserActionLogger.Log(nameof(MainForm), nameof(OnPlottingBarButtonItemClick), documentType.Name);
                this.Execute(() => CreateDocument(documentType), _logger);
            }
        }

        private void OnCoreProjectModifiedStatusChanged(ICoreProject sender, EventArgs args)
        {
            this.Execute(SetApplicationTitle, _logger);
        }

        private void OnProjectNameChanged(ICoreProject sender, EventArgs args)
        {
            this.Execute(SetApplicationTitle, _logger);
        }

        private void OnMnuWindowGetItemData(object sender, EventArgs e)
        {
            this.Execute(SetWindowMenuState, _logger);
        }

        private void OnMainViewModelDocumentLayoutsViewModelsInitialized(object sender, EventArgs e)
        {
            this.Execute(InitializeDocumentLayouts, _logger);
        }

        private void OnMainViewModelTimeRangeModeInitialized(object sender, EventArgs e)
        {
            this.Execute(RegisterTimeRangeModel, _logger);
        }

        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            UserActionLogger.Log(nameof(MainForm), nameof(OnMainFormClosing));
            if (IsClosedAfterShuttingDown == null && !DoCloseProject())
            {
                e.Cancel = true;
                return;
            }

            HandleShuttingDown();
        }

        private void ExecuteHelpAction(ch.AlraBex.Lantaria.Actions.HelpAction helpAction)
        {
            LantariaHelp.HandleOnHelpActionAsked(helpAction);
        }
    }
}
