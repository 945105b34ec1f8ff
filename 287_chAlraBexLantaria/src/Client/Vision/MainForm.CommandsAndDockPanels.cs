/*
 * Connects the main window's document area and dock panels to its menus, toolbars and status bar,
 * and keeps command states in step with the loaded project and the data connection. Documents
 * enter through AddBaseDocument, which wires series documents to the plot data manager before
 * placing them in the document view. HandleActiveDocumentChanged then moves activation from the
 * old document to the new one and refreshes the plot, print and full-screen commands. Fields such
 * as _activeDocument, _activePanel and _previousVisibility carry state between the event handlers
 * and the update methods. Title, status bar, caption and connection updates are passed to the UI
 * thread with Invoke, BeginInvoke or InvokeIfRequired, and dropped project or sample files,
 * pause/resume of acquisition and full-screen mode are handled here too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using ObvaFen.Plot.Winform;
using ObvaFen.Plot.Winform.Documents;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Vision;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Client.Vision.Services;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    /// <summary>
    /// Represents the View for MVP pattern
    /// </summary>
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        #region Public methods

        /// <summary>
        /// Loads the specified documents in this view.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="documentManager">The document manager.</param> 
        private void AddBaseDocument(IDocument document, DocumentManager documentManager)
        {
            // Documents must be WinForms controls, because the cast passed to AddDocument further
            // down depends on this check succeeding.
            if (!(document is Control))
            {
                throw new InvalidOperationException(Resources.DocumentNoControl);
            }

            if (documentManager == null)
            {
                throw new ArgumentNullException(Resources.DocumentManagerNull);
            }

            // A document that is not a series document gives null here, skips the series wiring
            // below and goes straight into the view.
            var seriesDocument = document as SeriesDocument;

            // Only a series document whose view model already holds a model is wired up. The
            // series update runs first, then handlers are registered on the document and then on
            // its model.
            if (seriesDocument?.SeriesDocumentViewModel.Model != null)
            {
                var action = new Action(() =>
                {
                    _mainViewModel.CoreManager.PlotDataManager.UpdateSeries(seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel);
                });

                // ExecuteTask receives the logger and the DataRelatedError text along with the
                // action that pushes the document's model to the plot data manager.
                this.ExecuteTask(action, _logger, Resources.DataRelatedError);

                RegisterSeriesDocumentEvents(seriesDocument);

                RegisterSeriesDocumentModelEvents(seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel);
            }

            try
            {
                SuspendLayout();

                // The add runs between SuspendLayout and ResumeLayout, and the finally block
                // resumes layout even when AddDocument throws.
                documentManager.View.AddDocument((Control) document);

                // The icon is set on the last entry of Documents, so this relies on AddDocument
                // appending the new document at the end of that collection.
                documentManager.View.Documents[documentManager.View.Documents.Count - 1].Image = document.ViewModel.DocumentType.Icon;
            }
            finally
            {
                ResumeLayout();
            }
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Get all opened SeriesDocuments from the current active BaseView.
        /// </summary>
        /// <returns>SeriesDocuments collection.</returns>
        private IEnumerable<SeriesDocument> GetAllSeriesDocuments()
        {
            // Documents whose control is not a SeriesDocument are dropped by OfType. ToArray takes
            // a snapshot, so the returned array does not change when documents are opened or
            // closed later.
            return 
                _documentAndDockPanelManager
                .GetAllDocuments()
                .Select(d => d.Control)
                .OfType<SeriesDocument>()
                .ToArray();
        }

        /// <summary>
        /// Get all opened SeriesDocuments from all BaseView.
        /// </summary>
        /// <returns>SeriesDocuments collection.</returns>
        private IEnumerable<SeriesDocument> GetAllSeriesDocumentsOfAllViews()
        {
            // Uses the same filtering and snapshot as GetAllSeriesDocuments, but over the
            // documents of every view instead of the current one.
            return 
                _documentAndDockPanelManager
                .GetAllDocumentsOfAllViews()
                .Select(d => d.Control)
                .OfType<SeriesDocument>()
                .ToArray();
        }

        /// <summary>
        /// Handles the active document changed event.
        /// </summary>
        private void HandleActiveDocumentChanged()
        {
            // There are two ways to get null here: no document is active, or the active document's
            // control is not an IDocument.
            IDocument currentActiveDocument = this.GetActiveDocument<IDocument>();

            // This is a reference comparison, so a repeated notification for the same document, or
            // null twice, leaves activation and menus untouched.
            if (currentActiveDocument == _activeDocument)
            {
                return;
            }

            // deactivate previous active document
            _activeDocument?.HandleDeactivation();

            // activate new active document
            currentActiveDocument?.HandleActivation();

            // store new active document instance as the current active document instance
            _activeDocument = currentActiveDocument;

            // clear plot menu and toolbar
            m_barSubItemPlot.ItemLinks.Clear();
            m_barPlot.ItemLinks.Clear();

            // insert the "plot" menu item as an out if the "plot" menu item has no children
            if (m_barSubItemPlot.ItemLinks.Count == 0)
            {
                // Directly after the clear the sub-menu is empty, so the placeholder is added on
                // every real change of active document. Unlike UpdatePlotMenuAndToolbar, this path
                // does not copy the document's PopupMenuItems into the menu.
                m_barSubItemPlot.ItemLinks.Add(m_barButtonItemNoActivePlot);
            }

            // Only a series document refills the plot toolbar; any other document type leaves it
            // empty after the clear above.
            if (_activeDocument is SeriesDocument seriesDocument)
            {
                // set menu item
                m_barPlot.UpdatePlotToolbar(seriesDocument);
            }

            // Update history
            if (_activeDocument != null)
            {
                // Because of the early return above, history receives only the view model of a
                // document that actually became active.
                _mainViewModel.UpdateActiveSeriesDocumentModelHistory(_activeDocument.ViewModel);
            }

            // These refreshes run on every real change, including a change to no active document
            // at all.
            UpdatePlotCommands();
            UpdatePrintCommands();
            UpdateFullScreeModeCommand();

            UpdateConfigurationTreesHighlightedEntities();
        }

        /// <summary>
        /// Updates the plot menu and the plot toolbar.
        /// </summary>
        /// <param name="seriesDocument">The series document.</param>
        private void UpdatePlotMenuAndToolbar(SeriesDocument seriesDocument)
        {
            // clear plot menu and toolbar
            m_barSubItemPlot.ItemLinks.Clear();
            m_barPlot.ItemLinks.Clear();

            // verify if there is a series document
            if (seriesDocument != null)
            {
                // set menu item
                foreach (var barItemLink in seriesDocument.PopupMenuItems)
                {
                    // Each item keeps its BeginGroup flag, so group separators from the document's
                    // popup menu also appear in the main Plot menu.
                    m_barSubItemPlot.ItemLinks.Add(barItemLink.Item, barItemLink.BeginGroup);
                }

                // set plot toolbar
                m_barPlot.UpdatePlotToolbar(seriesDocument);
            }

            // insert the "plot" menu item as an out if the "plot" menu item has no children
            if (m_barSubItemPlot.ItemLinks.Count == 0)
            {
                // The placeholder is added when seriesDocument is null or has no PopupMenuItems,
                // so the Plot sub-menu is never left without entries.
                m_barSubItemPlot.ItemLinks.Add(m_barButtonItemNoActivePlot);
            }
        }

        /// <summary>
        /// Handles the active panel changed.
        /// </summary>
        private void HandleActivePanelChanged(ActivePanelChangedEventArgs args)
        {
            // The panel is stored before the refresh because UpdateStatusBarItemsCount decides
            // what to show by comparing _activePanel with the hardware and machinery panels.
            _activePanel = args.Panel;

            UpdateStatusBar();
        }

        /// <summary>
        /// Gets the active document of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the document.</typeparam>
        /// <returns>The desired document type.</returns>
        private T GetActiveDocument<T>()
            where T : class, IDocument
        {
            BaseDocument activeDocument = _documentAndDockPanelManager.ActiveDocument;

            // Returns null when nothing is active or the control is not a T. For example,
            // GetActiveDocument<SeriesDocument>() gives null while a non-series document is
            // active.
            return activeDocument?.Control as T;
        }

        /// <summary>
        /// Updates the document pane name.
        /// </summary>
        private void UpdatePlotDocumentName(SeriesDocumentModel seriesDocumentModel)
        {
            // The only candidates are documents whose control is a SeriesDocument with a non-null
            // model, which is why the cast in the next statement is valid.
            var documents = _documentAndDockPanelManager.GetAllDocumentsOfAllViews().Where(d => (d.Control as SeriesDocument)?.SeriesDocumentViewModel.SeriesDocumentModel != null);

            // Matches by calling the model's Equals against each view model's Model.
            // SingleOrDefault throws if two documents match the same model and returns null when
            // none match.
            var document = documents.SingleOrDefault(d => seriesDocumentModel.Equals((((SeriesDocument) d.Control).SeriesDocumentViewModel.Model)));
            if (document == null)
            {
                return;
            }
            // The caption change is held in a delegate so it can run on the UI thread. From
            // another thread, BeginInvoke queues it without waiting.
            Action updateName = () => document.Caption = seriesDocumentModel.Name;

            if (InvokeRequired)
            {
                BeginInvoke(updateName);
            }
            else
            {
                updateName();
            }
        }

        #region Application commands

        /// <summary>
        /// Creates the report.
        /// </summary>
        private async void CreateReport()
        {
            // Because this is async void, the caller does not wait for HandleCreateReport, and an
            // exception from it is not returned to the caller.
            await HandleCreateReport();
        }

        /// <summary>
        /// Displays the application settings dialog box.
        /// </summary>
        private void DisplaySettingsDialogBox()
        {
            using (var dialog = new SettingsDialog())
            {
                // The dialog is modal and owned by this form. Its result is not used, and the
                // using block disposes the dialog once it closes.
                DialogResult result = dialog.ShowDialog(this);
            }
        }

        private void DisplayUnitPreferences()
        {
            // Follows the same pattern as the settings dialog: modal, owned by this form, result
            // ignored, disposed afterwards.
            using (var dialog = new UnitPreferencesDialog())
            {
                DialogResult result = dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Docks the active document.
        /// </summary>
        private void DockActiveDocument()
        {
            _documentAndDockPanelManager.DockActiveDocument();
        }

        /// <summary>
        /// Sets the active document floating.
        /// </summary>
        private void SetFloating()
        {
            // The manager floats whichever element it considers active; SetWindowMenuState enables
            // this command from IsFloatEnabled.
            _documentAndDockPanelManager.SetActiveElementFloating();
        }

        /// <summary>
        /// Docks the active dock panel.
        /// </summary>
        private void DockActiveDockPanel()
        {
            _documentAndDockPanelManager.DockActiveDockPanel();
        }

        #endregion

        #region Application dock panels

        /// <summary>
        /// Sets the window menu.
        /// </summary>
        private void SetWindowMenuState()
        {
            // The guard lets this run before the manager exists; until then the three window menu
            // items keep their current Enabled state.
            if (_documentAndDockPanelManager != null)
            {
                m_barButtonItemFloat.Enabled = _documentAndDockPanelManager.IsFloatEnabled;
                m_barButtonItemDockTabbed.Enabled = _documentAndDockPanelManager.IsDockActiveDocumentEnabled;
                m_barButtonItemDock.Enabled = _documentAndDockPanelManager.IsDockActiveDockPanelEnabled;
            }
        }

        /// <summary>
        /// Sets the visibility of the time range dock panel.
        /// </summary>
        /// <param name="visibility">The visibility of the time range settings.</param>
        private void SetTimeRangeDockingPanelVisibility(DockVisibility visibility)
        {
            // display time range settings
            try
            {
                // For any non-hidden value the panel is shown, but the requested value itself is
                // not applied. The panel returns to auto-hide only if it was auto-hidden when it
                // was last closed.
                if (visibility != DockVisibility.Hidden)
                {
                    m_dockPanelTimeRange.Show();

                    // _previousVisibility is written in OnDockPanelTimeRangeClosingPanel. Example:
                    // the user closes the panel while it is AutoHide, so the field becomes
                    // AutoHide, and a later call with Visible shows the panel and then switches it
                    // back to AutoHide.
                    if (_previousVisibility == DockVisibility.AutoHide)
                    {
                        // Invoke runs the switch synchronously on the UI thread, wrapped in the
                        // dock manager's BeginInit/EndInit pair.
                        Invoke(new Action(() =>
                        {
                            m_dockManager.BeginInit();
                            m_dockPanelTimeRange.Visibility = DockVisibility.AutoHide;
                            m_dockManager.EndInit();
                        }));
                    }
                }
                else
                {
                    m_dockPanelTimeRange.Visibility = visibility;
                }
            }
            catch (Exception exception)
            {
                // Any failure is logged and swallowed, so a caller such as SetDockPanelsVisibility
                // carries on with the remaining panels.
                _logger.Error(exception);
            }
        }

        private void OnDockPanelTimeRangeClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            // Records the visibility just before the panel closes;
            // SetTimeRangeDockingPanelVisibility reads it later to restore auto-hide.
            _previousVisibility = m_dockPanelTimeRange.Visibility;
        }

        /// <summary>
        /// Sets the visibility of the hardware view dock panel.
        /// </summary>
        /// <param name="visibility">The visibility of the hardware view.</param>
        private void SetHardwareViewDockingPanelVisibility(DockVisibility visibility)
        {
            // display the hardware view
            try
            {
                // For a non-hidden value, Show runs first and then the requested Visible or
                // AutoHide value is applied. For Hidden, only the property is set.
                if (visibility != DockVisibility.Hidden)
                {
                    m_dockPanelHardwareView.Show();
                }

                m_dockPanelHardwareView.Visibility = visibility;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Sets the visibility of the machinery view dock panel.
        /// </summary>
        /// <param name="visibility">The visibility of the machinery view.</param>
        private void SetMachineryViewDockingPanelVisibility(DockVisibility visibility)
        {
            // display the machinery view
            try
            {
                // Uses the same show-then-set sequence as the hardware view panel, and exceptions
                // are logged instead of rethrown.
                if (visibility != DockVisibility.Hidden)
                {
                    m_dockPanelMachineryView.Show();
                }

                m_dockPanelMachineryView.Visibility = visibility;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Sets the visibility of the project manager dock panel.
        /// </summary>
        /// <param name="visibility">The visibility of the project explorer.</param>
        private void SetProjectManagerDockingPanelVisibility(DockVisibility visibility)
        {
            // display the project explorer
            try
            {
                // Uses the same show-then-set sequence as the other panels, and exceptions are
                // logged instead of rethrown.
                if (visibility != DockVisibility.Hidden)
                {
                    m_dockPanelProjectExplorer.Show();
                }

                m_dockPanelProjectExplorer.Visibility = visibility;
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        #endregion

        /// <summary>
        /// Sets the application title.
        /// </summary>
        private void SetApplicationTitle()
        {
            // Example: a project named "Plant" opened read-only gives "Plant - " +
            // TitleReadOnlySuffix + " - " + the base name. Opened writable it gives "Plant - " +
            // the base name, and an empty project name gives only the base name.
            Action action = () =>
            {
                if (_uiProjectManager != null && _mainViewModel.CoreManager.Project != null)
                {
                    Text = string.IsNullOrEmpty(_mainViewModel.CoreManager.Project.Name)
                        ? _baseApplicationName
                        : (_uiProjectManager.ReadOnly
                            ? _mainViewModel.CoreManager.Project.Name +
                              " - " +
                              Resources.TitleReadOnlySuffix
                            : _mainViewModel.CoreManager.Project.Name) + " - " + _baseApplicationName;
                }
                else
                {
                    Text = _baseApplicationName;
                }

                // The modified marker is appended at the end of whichever title was chosen above,
                // and only when a project exists.
                if (_mainViewModel.CoreManager.Project != null && _mainViewModel.CoreManager.Project.IsModified)
                {
                    Text = Text + Resources.TitleUnsavedPrefix;
                }
            };

            // InvokeIfRequired moves the title update to the UI thread when this is called from
            // elsewhere.
            this.InvokeIfRequired(action);
        }

        private void HandleCoreManagerConnectionsChanged(EventArgs eventArgs)
        {
            // Only these two UI refreshes are marshalled; the licensing loop below runs on the
            // calling thread.
            this.InvokeIfRequired(() =>
            {
                UpdateTimestampTimeZoneVisibility();
                UpdatePauseResumeCommand();
            });

            foreach (var document in GetAllSeriesDocumentsOfAllViews())
            {
                // The document factory is looked up by the document type's Id. It is asked, with
                // the current CoreManager, whether the document is licensed and which error
                // message applies.
                DocumentFactoryManager.GetDocumentFactory(document.SeriesDocumentViewModel.DocumentType.Id).GetLicenseInformation(
                    _mainViewModel.CoreManager,
                    out var isLicensed,
                    out var errorMessage);

                // The view model is written only when the licensed flag or the message differs, so
                // documents whose state has not changed are left as they are.
                if (document.SeriesDocumentViewModel.IsLicensed != isLicensed ||
                    document.SeriesDocumentViewModel.LicensingErrorMessage != errorMessage)
                {
                    document.SeriesDocumentViewModel.IsLicensed = isLicensed;
                    document.SeriesDocumentViewModel.LicensingErrorMessage = errorMessage;
                }
            }
        }

        /// <summary>
        /// Handles the data interface requires update.
        /// </summary>
        /// <param name="eventArgs">The <see cref="DataInterfacesUpdateEventArgs"/>.</param>
        /// <exception cref="ArgumentNullException">eventArgs</exception>
        private void HandleDataInterfaceRequiresUpdate(DataInterfacesUpdateEventArgs eventArgs)
        {
            // The null check happens before delegating, so the helper never receives null
            // arguments.
            if (eventArgs == null)
            {
                throw new ArgumentNullException(nameof(eventArgs));
            }

            // The helper receives this form and a lambda that asks the CoreManager for the updater
            // matching the lambda's argument.
            DataInterfaceUpdateHelper.PerformDataInterfacesUpdate(
                this,
                d => _mainViewModel.CoreManager.GetDataInterfacesUpdater(d),
                eventArgs);
        }

        /// <summary>
        /// Update UI at changing DisplayedServerName
        /// </summary>
        private static void HandleDisplayedServerNameChanged()
        {
        }

        #region Layout specific methods

        /// <summary>
        /// Performs the layout of the components of the main window.
        /// </summary>
        private void LayoutComponents()
        {
            // display active panel
            m_dockManager.ActivePanel =
                _treeMachineryView.HasDataEntities ? m_dockPanelMachineryView : m_dockPanelHardwareView;
        }

        /// <summary>
        /// Sets the dock panels visibility.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        private void SetDockPanelsVisibility(bool visible)
        {
            // true maps to Visible and false to Hidden, so AutoHide is never requested through
            // this method.
            var visibility = visible ? DockVisibility.Visible : DockVisibility.Hidden;

            // Each setter catches its own exceptions, so a failure in one panel does not stop the
            // others from being updated.
            SetTimeRangeDockingPanelVisibility(visibility);
            SetMachineryViewDockingPanelVisibility(visibility);
            SetHardwareViewDockingPanelVisibility(visibility);
            SetProjectManagerDockingPanelVisibility(visibility);
        }

        #endregion

        private void HandleFormDragEnter(DragEventArgs args)
        {
            if (_canDragDropFiles)
            {
                // All returns true for an empty collection, so with no data interfaces this
                // condition on its own does not block the drop.
                var allSupportMultipleDataSources = _mainViewModel.CoreManager.DataInterfaces.All(i =>
                    i.Type.SupportMultipleDataSources);
                
                // A drop qualifies if at least one file has the project extension or the sample
                // extension. The project extension is compared after removing the leading dot, the
                // sample extension with the dot as Path.GetExtension returns it, and both
                // comparisons are case-sensitive.
                var containsValidFiles = args.Data.GetDataPresent(DataFormats.FileDrop) &&
                                  args.Data.GetData(DataFormats.FileDrop) is string[] files &&
                                  (files.FirstOrDefault(f => Path.GetExtension(f).TrimStart('.') == ProjectManager.PROJECT_EXTENSION) != null ||
                                   files.Where(f => Path.GetExtension(f) == ISampleLoader.FileExtension).Any());
                
                // Copy is offered only when both conditions hold. Every other case, including a
                // disabled drag-drop flag, gets None.
                if (allSupportMultipleDataSources && containsValidFiles)
                {
                    args.Effect = DragDropEffects.Copy;
                }
                else
                {
                    args.Effect = DragDropEffects.None;
                }
            }
            else
            {
                args.Effect = DragDropEffects.None;
            }
        }

        private void HandleFormDragDrop(DragEventArgs args)
        {
            // This is the same gate as HandleFormDragEnter, since Any with a negated condition is
            // the inverse of the All check used there.
            if (!_canDragDropFiles || _mainViewModel.CoreManager.DataInterfaces.Any(i => !i.Type.SupportMultipleDataSources))
            {
                return;
            }

            // Returns early when the dropped data is not a list of file paths.
            if (!(args.Data.GetData(DataFormats.FileDrop) is string[] files))
            {
                return;
            }

            // Only the first project file is used, and when a project is present the sample files
            // are not loaded at all.
            var project = files.FirstOrDefault(f => Path.GetExtension(f).TrimStart('.') == ProjectManager.PROJECT_EXTENSION);
            // The sample query is deferred, so it is enumerated only if LoadFiles is reached.
            var sampleFiles = files.Where(f => Path.GetExtension(f) == ISampleLoader.FileExtension);

            if (project != null)
            {
                OpenProjectWithErrorHandling(project);
            }
            else
            {
                LoadFiles(sampleFiles);
            }
        }

        #region Status bar

        /// <summary>
        /// Updates the status bar.
        /// </summary>
        private void UpdateStatusBar()
        {
            UpdateStatusBarItemsCount();
        }

        /// <summary>
        /// Updates the status bar items count.
        /// <remarks>Uses InvokeRequired to take into account the backreference from the CoreManager notification which come from another thread.</remarks>
        /// </summary>
        private void UpdateStatusBarItemsCount()
        {
            Action action = () =>
            {
                // The count is shown only for the hardware or machinery panel, and only when that
                // tree's FilterMatchesCount has a value. Any other active panel, including null,
                // hides it.
                if (_activePanel == m_dockPanelHardwareView)
                {
                    if (_treeHardwareView.FilterMatchesCount != null)
                    {
                        m_barItemsCount.Caption = GetStatusBarItemCountText(_treeHardwareView.FilterMatchesCount.Value);

                        m_barItemsCount.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        m_barItemsCount.Visibility = BarItemVisibility.Never;
                    }
                }
                else if (_activePanel == m_dockPanelMachineryView)
                {
                    if (_treeMachineryView.FilterMatchesCount != null)
                    {
                        m_barItemsCount.Caption =
                            GetStatusBarItemCountText(_treeMachineryView.FilterMatchesCount.Value);

                        m_barItemsCount.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        m_barItemsCount.Visibility = BarItemVisibility.Never;
                    }
                }
                else
                {
                    m_barItemsCount.Visibility = BarItemVisibility.Never;
                }
            };

            // BeginInvoke queues the update and returns at once, so the calling thread does not
            // wait for the UI.
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private static string GetStatusBarItemCountText(int count)
        {
            // Exactly 1 selects the singular resource; 0 and every other count use the plural one.
            // For example, 3 is formatted into StatusBarItemsCount.
            return string.Format(count == 1 ? Resources.StatusBarItemCount : Resources.StatusBarItemsCount, count);
        }

        /// <summary>
        /// Refreshes the status bar.
        /// </summary>
        /// <param name="msg">The message.</param>
        private void RefreshStatusBar(string msg)
        {
            m_barStaticItemStatusBarLeft.Caption = msg;
            // Only an empty string hides the item. A null message is not equal to string.Empty, so
            // it leaves the item visible.
            m_barStaticItemStatusBarLeft.Visibility = msg != string.Empty
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
        }

        /// <summary>
        /// Clears the status bar.
        /// </summary>
        private void ClearStatusBar()
        {
            // Passing string.Empty makes RefreshStatusBar blank the caption and also hide the
            // item.
            RefreshStatusBar(string.Empty);
        }

        #endregion

        /// <summary>
        /// Updates the main (non-plot related) commands.
        /// </summary>
        private void UpdateMainCommands()
        {
            // A project counts as loaded only when both the UI project manager and the core
            // project exist, and all eight commands below follow this one flag.
            var projectLoaded = _uiProjectManager != null && _mainViewModel.CoreManager.Project != null;

            m_barButtonItemSaveProject.Enabled = projectLoaded;
            m_barButtonItemSaveProjectAs.Enabled = projectLoaded;
            m_barButtonItemCloseProject.Enabled = projectLoaded;
            m_barButtonItemDataSourceManager.Enabled = projectLoaded;
            m_barButtonItemHardwareView.Enabled = projectLoaded;
            m_barButtonItemMachineryView.Enabled = projectLoaded;
            m_barButtonItemTimeRange.Enabled = projectLoaded;
            m_barButtonItemProjectExplorer.Enabled = projectLoaded;
        }

        #region Pause / Resume

        /// <summary>
        /// Toggles the start / stop state.
        /// </summary>
        private void TogglePauseResume()
        {
            if (_uiProjectManager == null)
            {
                // Fails with InvalidOperationException when no project manager exists, before any
                // task is started.
                throw new InvalidOperationException(Resources.FormulaNotNullError);
            }

            this.ExecuteTask(
                () =>
                {                    
                    // Errors from Start or Stop are caught and logged inside the action itself.
                    try
                    {
                        // The current Started flag decides the direction: a running data manager
                        // is stopped and a stopped one is started.
                        if (_mainViewModel.CoreManager.VisionDataManager.Started)
                        {
                            _mainViewModel.CoreManager.VisionDataManager.Stop();
                        }
                        else
                        {
                            _mainViewModel.CoreManager.VisionDataManager.Start();

                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception);
                    }
                },
                _logger,
                Resources.ErrorListeningDataSources);
        }

        /// <summary>
        /// Updates the pause/Resume command state.
        /// </summary>
        private void UpdatePauseResumeCommand()
        {
            // Enabled when a project manager exists and the data sources are in any state other
            // than NotConnected.
            m_barButtonItemStartStop.Enabled = _uiProjectManager != null &&
                                               _mainViewModel.CoreManager.DataSources.ConnectionState !=
                                               DataSourcesConnectionState.NotConnected;

            // Visibility is set separately from enablement: the button appears only in LiveData
            // time range mode. A null project or time range model makes the comparison false.
            m_barButtonItemStartStop.Visibility = _uiProjectManager != null &&
                                                  _mainViewModel.CoreManager.Project?.TimeRangeModel?.TimeRangeMode ==
                                                  TimeRangeMode.LiveData
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // When start/stop is hidden, the full-screen link begins a new group instead, so the
            // toolbar keeps a group boundary at that position.
            var link = m_barStandard.ItemLinks.FirstOrDefault(l => l.Item == m_barButtonItemFullScreenMode);

            if (link != null)
            {
                link.BeginGroup = m_barButtonItemStartStop.Visibility == BarItemVisibility.Never;
            }

            // Without a data manager, the icon and caption keep whatever values they had before.
            if (_mainViewModel.CoreManager?.VisionDataManager == null)
            {
                return;
            }

            // While running, the button shows the pause icon and the AcquisitionPause caption;
            // while stopped, it shows the play icon and AcquisitionResume.
            m_barButtonItemStartStop.ImageIndex = _mainViewModel.CoreManager.VisionDataManager.Started
                ? PAUSE_ICON_IMAGE_INDEX
                : PLAY_ICON_IMAGE_INDEX;

            m_barButtonItemStartStop.Caption = _mainViewModel.CoreManager.VisionDataManager.Started
                ? Resources.AcquisitionPause
                : Resources.AcquisitionResume;
        }

        /// <summary>
        /// Updates the timestamp timestamp time zone visibility.
        /// </summary>
        private void UpdateTimestampTimeZoneVisibility()
        {
            // The time zone selector is hidden if any one of the three conditions holds: no
            // project manager, no project, or data sources NotConnected.
            m_barListItemTimestampTimeZone.Visibility = _uiProjectManager == null ||
                                                        _mainViewModel.CoreManager.Project == null ||
                                                        _mainViewModel.CoreManager.DataSources.ConnectionState ==
                                                        DataSourcesConnectionState.NotConnected
                ? BarItemVisibility.Never
                : BarItemVisibility.Always;
        }

        /// <summary>
        /// Updates the loading data indicator visibility.
        /// </summary>
        private void UpdateLoadingDataCommand(bool isLoadingData)
        {
            // The indicator appears only while loading, and only in a time range mode other than
            // LiveData. A missing project or time range model keeps it hidden.
            m_barEditItemLoadingData.Visibility = _uiProjectManager != null && _mainViewModel.CoreManager.Project?.TimeRangeModel != null && _mainViewModel.CoreManager.Project.TimeRangeModel.TimeRangeMode != TimeRangeMode.LiveData && isLoadingData
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
        }

        #endregion

        #region Full Screen Mode

        /// <summary>
        /// Updates the full screen mode command state.
        /// </summary>
        private void UpdateFullScreeModeCommand()
        {
            // Enablement depends on a project manager, while visibility depends on an active
            // document with a control, so the button can be visible but disabled.
            m_barButtonItemFullScreenMode.Enabled =
                _uiProjectManager != null;

            m_barButtonItemFullScreenMode.Visibility =
                CanExecuteFullSceenModeCommand() ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void HandleUpdateFullScreenMode()
        {
            if (CanExecuteFullSceenModeCommand())
            {
                // Flips the controller's flag; nothing happens when there is no active document
                // with a control.
                _fullScreenModeController.FullScreenMode = !_fullScreenModeController.FullScreenMode;
            }
        }

        private bool CanExecuteFullSceenModeCommand()
        {
            // The null-conditional chain gives false when there is no manager, no active document,
            // or no control.
            return _documentAndDockPanelManager?.ActiveDocument?.Control != null;
        }

        /// <summary>
        /// Returns true if the project can be saved.
        /// </summary>
        /// <returns></returns>
        private bool HandleSaveProjectInFullScreenMode()
        {
            // We cannot save the project in full screen mode because we are not able to inform the user, but we should honor the button Ctrl + S
            if (_fullScreenModeController.FullScreenMode)
            {
                // In full screen mode the message box is shown through
                // Win32WindowsExtension.Execute with the logger, and returning false tells the
                // caller not to save.
                Win32WindowsExtension.Execute(this, () =>
                {
                    LantariaMessageBox.ShowInformation(this, Resources.SaveProjectFullScreenMode);
                }, _logger);

                return false;
            }
            else
            {
                // true lets the caller go on with saving.
                return true;
            }
        }

        #endregion

        #endregion
    }
}
