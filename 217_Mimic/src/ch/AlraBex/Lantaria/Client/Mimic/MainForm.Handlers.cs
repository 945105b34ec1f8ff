using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Utility;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class MainForm
    {
        private void OnActiveConfigurationChanged(ICoreProjectManager sender, ActiveConfigurationChangedEventArgs args)
        {
            this.Execute(() => HandleActiveConfigurationChanged(args.PreviousConfiguration, args.NewConfiguration, args.ConfigurationNodeMatchingInfos), _logger);
        }

        private void OnProjectCreated(MimicCoreManager sender, EventArgs args)
        {
            this.Execute(HandleProjectOpened, _logger);
        }

        private void OnProjectOpened(MimicCoreManager sender, EventArgs args)
        {
            this.Execute(HandleProjectOpened, _logger);
        }

        private void OnProjectSaved(ICoreProjectManager sender, EventArgs args)
        {
            this.Execute(SetApplicationTitle, _logger);
        }

        private void OnBeforeProjectClosed(ICoreProjectManager sender, EventArgs args)
        {
            this.Execute(HandleBeforeProjectClosed, _logger);
        }

        private void OnProjectClosed(ICoreProjectManager sender, EventArgs args)
        {
            this.Execute(HandleProjectClosed, _logger);
        }

        private void OnCoreManagerConnectionsChanged(IDataHandlingDataProvider sender, EventArgs args)
        {
            this.Execute(HandleCoreManagerConnectionsChanged, _logger);
        }

        private void OnCoreProjectModifiedStatusChanged(ICoreProject sender, EventArgs args)
        {
            this.Execute(SetApplicationTitle, _logger);
        }

        private void OnCoreProjectNameChanged(ICoreProject sender, EventArgs args)
        {
            this.Execute(SetApplicationTitle, _logger);
        }

        private void OnCoreProjectMimicConfigurationAdded(CoreProject sender, EventArgs<MimicConfiguration> args)
        {
            this.Execute(() => HandleCoreProjectMimicAdded(args.Data), _logger);
        }

        private void OnCoreProjectMimicConfigurationRemoved(CoreProject sender, EventArgs<MimicConfiguration> args)
        {
            this.Execute(() => HandleCoreProjectMimicRemoved(args.Data), _logger);
        }

        private void OnMimicNameChanged(MimicConfiguration sender, EventArgs<string> args)
        {
            this.Execute(() => HandleMimicConfigurationChanged(sender), _logger);
        }

        private void OnDocumentAndDockPanelManagerActiveDocumentChanged(object sender, ActiveBaseDocumentChangedEventArgs args)
        {
            this.Execute(() => HandleActiveDocumentChanged(args.Document), _logger);
        }

        private void OnDocumentAndDockPanelManagerDocumentClosing(object sender, BaseDocumentClosingEventArgs args)
        {
            this.Execute(() => args.Cancel = !HandleDocumentClosing(args.Document), _logger);
        }

        private void OnDocumentAndDockPanelManagerDocumentRemoved(object sender, BaseDocumentRemovedEventArgs args)
        {
            this.Execute(() => HandleDocumentRemoved(args.Document.Control as MimicDocumentContainer), _logger);
        }

        private void OnMimicDocumentContainerComponentSelectionChanged(object sender, EventArgs<IEnumerable<IComponent>> args)
        {
            this.Execute(() => HandleMimicDocumentContainerComponentSelectionChanged(args.Data), _logger);
        }

        private void OnDocumentAreaComponentSelectionChanged(object sender, EventArgs<IEnumerable<IComponent>> args)
        {
            this.Execute(UpdateToolbarButtonStates, _logger);
        }

        private void OnDocumentAreaHighestAlarmSeverityLevelChanged(IMimicAlarmSeverityComponent sender, EventArgs args)
        {
            this.Execute(UpdateToolbarButtonStates, _logger);
        }

        private void OnViewQueryControl(object sender, QueryControlEventArgs args)
        {
            this.Execute(() => HandleViewQueryControl(args), _logger);
        }

        private void OnViewControlShown(object sender, DeferredControlLoadEventArgs args)
        {
            this.Execute(() => HandleViewControlShown(args), _logger);
        }

        private void OnViewControlReleasing(object sender, ControlReleasingEventArgs args)
        {
            this.Execute(() => HandleViewControlReleasing(args), _logger);
        }

        private void OnTabbedViewPopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
        {
            this.Execute(() => HandleTabbedViewPopupMenuShowing(e.Menu), _logger);
        }

        private void OnDockManagerPopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
        {
            e.Menu.Remove(DockControllerCommand.DockAsTabbedDocument);
        }

        private void OnRenameMenuItemClick(object sender, EventArgs e)
        {
            this.Execute(RenameActiveDocument, _logger);
        }

        private string DocumentNameNeeded(object sender, EventArgs<Guid> args)
        {
            return _coreManager.Project?.MimicConfigurations.FirstOrDefault(c => c.Id == args.Data)?.Name;
        }

        private List<object> OnNavigationListNeeded(object sender, EventArgs<MimicNavigationTargetType> args)
        {
            return (_coreManager.Project?.MimicConfigurations ?? Enumerable.Empty<MimicConfiguration>())
                   .Select(c => (object)new NListBoxItem(c.Name) { Tag = c })
                   .ToList();
        }

        private void OnMainFormLoad(object sender, EventArgs e)
        {
            this.Execute(HandleMainFormLoad, _logger);
        }

        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            this.Execute(() => e.Cancel = !AskForSavingIfNeeded(), _logger);
        }

        private void OnAlertControlFormLoad(object sender, AlertFormLoadEventArgs e)
        {
        }

        private void OnBarManagerHighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
        {
            if (e.Link == null || e.Link.Item != m_barItemDataSourceConnectionStatus)
            {
                return;
            }

            using (var dataSourceManagerViewModel = new DataSourceManagerViewModel(this, _coreManager.DataInterfaceFacade))
            {
                if (!dataSourceManagerViewModel.DataSources.Any())
                {
                    e.Link.Item.SuperTip = null;
                    return;
                }

                var tip = new SuperToolTip { MaxWidth = TOOLTIP_MAX_WIDTH };
                foreach (var ds in dataSourceManagerViewModel.DataSources.OrderBy(s => s.Name))
                {
                    tip.Items.Add($"<b>{ds.Name}</b><br>{ds.Status}<br>{ds.Location}");
                }
                e.Link.Item.SuperTip = tip;
            }
        }

        private void OnNewProjectClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(CreateNewProject, _logger);
        }

        private void OnOpenProjectClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(OpenProject, _logger);
        }

        private void OnSaveProjectClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SaveProject(), _logger);
        }

        private void OnSaveProjectAsClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SaveProjectAs(), _logger);
        }

        private void OnCloseProjectClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => CloseProject(), _logger);
        }

        private void OnDataSourceManagerClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(OpenDataSourceManager, _logger);
        }

        private void OnBarButtonItemImportItemClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() =>
            {
                using (var openFileDialog = new OpenFileDialog { Filter = Properties.Resources.MimicProjectFileFilter })
                {
                    if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    using (var importForm = new ImportMimicPagesForm(openFileDialog.FileName))
                    {
                        if (!importForm.IsProjectFileValid || importForm.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }

                        foreach (var mimicConfiguration in importForm.SelectedMimicConfigurations)
                        {
                            _coreManager.Project.AddMimicConfiguration(new MimicConfiguration { Name = mimicConfiguration.Name, MimicXml = mimicConfiguration.MimicXml }, true);
                        }
                    }
                }
            }, _logger);
        }

        private void OnExitClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(Close, _logger);
        }

        private void OnCutItemClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => ActiveMimicDocumentContainer?.DocumentArea?.Cut(), _logger);
        }

        private void OnCopyItemClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => ActiveMimicDocumentContainer?.DocumentArea?.Copy(), _logger);
        }

        private void OnPasteItemClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => ActiveMimicDocumentContainer?.DocumentArea?.PerformPaste(null), _logger);
        }

        private void OnNewMimicClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(AddNewMimic, _logger);
        }

        private void OnFullScreenClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(HandleUpdateFullScreenMode, _logger);
        }

        private void OnHardwareViewClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SetDockingPanelVisibility(m_dpHardwareView, DockVisibility.Visible), _logger);
        }

        private void OnMachineryViewClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SetDockingPanelVisibility(m_dpMachineryView, DockVisibility.Visible), _logger);
        }

        private void OnToolBoxClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SetDockingPanelVisibility(m_dpToolbox, DockVisibility.Visible), _logger);
        }

        private void OnPropertiesClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SetDockingPanelVisibility(m_dpPropertiesView, DockVisibility.Visible), _logger);
        }

        private void OnOptionsClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(ShowOptionsDialog, _logger);
        }

        private void OnUnitPreferencesClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(DisplayUnitPreferences, _logger);
        }

        private void OnSaveDebugInfoItemClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(() => SaveDebugInfo.Save(this), _logger);
        }

        private void OnHelpButtonItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is HelpAction helpAction)
            {
                this.Execute(() => LantariaHelp.HandleOnHelpActionAsked(helpAction), _logger);
            }
        }

        private void OnAboutClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(ShowAboutDialog, _logger);
        }

        private void OnStartStopMimicClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(ToggleStartStopMimics, _logger);
        }

        private void OnAutoRunClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(ToggleAutoRunMimics, _logger);
        }

        private void OnEditModeClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(ToggleEditMimics, _logger);
        }

        private void OnBringMimicComponentToFrontClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(HandleBringMimicComponentToFront, _logger);
        }

        private void OnSendMimicComponentToBackClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(HandleSendMimicComponentToBack, _logger);
        }

        private void OnMimicComponentFillColorClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(HandleMimicComponentFillColor, _logger);
        }

        private void OnMimicComponentFillBorderColorClick(object sender, ItemClickEventArgs e)
        {
            this.Execute(HandleMimicComponentBorderColor, _logger);
        }
    }
}
