/*
 * Runs the main window of a single-data-interface monitoring client: it creates, opens, saves and
 * closes project files, shows the configuration tree of the connected data interface, and hosts
 * one document view for the selected tree node. Menu handlers in the designer part route through
 * Execute into the project methods here, and every project path ends in
 * UpdateStatusBarToolBarsAndMenus so the enabled states follow the shared CoreManager singleton.
 * CoreManager events push work back: a configuration change reloads the tree and a project change
 * retitles the window. Login works on a cloned principal during validation, and it is applied only
 * after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Forms;
using ch.AlraBex.Lantaria.Client.Scope.Properties;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using ch.AlraBex.Lantaria.Utility;
using AboutBox = ch.AlraBex.Lantaria.Forms.AboutBox;

#pragma warning disable 618 //disable obsolete warnings 

namespace ch.AlraBex.Lantaria.Client.Scope
{
    using Resources = ch.AlraBex.Lantaria.Client.Scope.Properties.Resources;

    /// <summary>Main form for the Scope 7.6 application.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MainForm")]
    public partial class MainForm : LantariaMainForm
    {
        /// <summary>Creates an instance of <see cref="MainForm"/> class.</summary>
        public MainForm()
        {
            // Must run first, because every control field used below is created inside
            // InitializeComponent.
            InitializeComponent();

            // Captures the designer title before any project name is added, so SetApplicationTitle
            // can always rebuild the title from this base.
            m_baseApplicationName = Text;

            // The tree selection drives the document area; CoreManager events keep the tree and
            // the title in step with the shared singleton.
            m_configurationView.SelectedNodeChanged += OnConfigurationViewSelectedNodeChanged;
            m_coreManager.ConfigurationChanged += OnConfigurationChanged;
            m_coreManager.ProjectChanged += OnProjectChanged;
            // The last-update caption stays empty until a document controller reports a time.
            m_barItemLastDataUpdate.Caption = String.Empty;

            // Resets the principal to the default level before the first refresh, so the status
            // bar shows the starting level.
            InitAccessRight();

            UpdateStatusBarToolBarsAndMenus();
        }

        /// <summary> Creates an instance of <see cref="MainForm"/> class with given project file </summary>
        public MainForm(string projectFile) : this()
        {
            // The chained constructor has already built the form; this path only stores the file,
            // which OnLoad opens once the window exists.
            m_argumentProjectFile = projectFile;            
        }

        /// <summary>
        /// Opens a project passed on the command line once the form has loaded, then brings the
        /// window to the front.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Contained load process")]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                if (!string.IsNullOrEmpty(m_argumentProjectFile))
                {
                    // OpenProjectWithErrorHandling reports its own failures, so the menus are
                    // refreshed here whether or not the file opened.
                    OpenProjectWithErrorHandling(m_argumentProjectFile);
                    UpdateStatusBarToolBarsAndMenus();
                }
           }
            catch (ArgumentException ex)
            {
                // An ArgumentException that reaches this point is logged and reported as an
                // invalid project file; the form still loads.
                _logger.Error(ex);
                LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
            }

            Activate();
        }

        /// <summary>
        /// Closes the project before closing, which may prompt to save or save silently, then stops
        /// a controller that is still running.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CloseProject();

            // CloseProject clears the document only when a project manager exists, so a document
            // may still be live here.
            if (m_currentDocument != null)
            {
                if (m_currentDocument.Controller.Started == true)
                {
                    m_currentDocument.Controller.Stop();
                }
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Closes the current project first and then runs the data interface creation wizard, which
        /// offers only factories that support live data.
        /// </summary>
        private void CreateNewProject()
        {
            CloseProject();

            using (GuiDataInterfaceCreatorWizard creatorWizard = new GuiDataInterfaceCreatorWizard(f => f.IsLiveDataSupported, true))
            {
                if (creatorWizard.ShowDialog(this) == DialogResult.OK)
                {
                    // The new project manager wraps the shared CoreManager, so the data interface
                    // assigned below becomes the one the whole application uses.
                    m_uiProjectManager = new UIProjectManager(new ProjectManager(m_coreManager));
                    m_uiProjectManager.CreateNew();
                    // First() throws when the wizard created no interface; in that case, or when
                    // the assignment fails, the new project is closed, disposed and cleared before
                    // the exception goes back to the caller.
                    try
                    {
                        // Keep only one data interface for a this instance of the application
                        m_coreManager.DataInterface = creatorWizard.CreatedDataInterfaces.First();
                    }
                    catch (Exception)
                    {
                        // Clear the project when something was wrong while adding data interfaces
                        m_uiProjectManager.Close();
                        m_uiProjectManager.Dispose();
                        m_uiProjectManager = null;
                        throw;
                    }
                }
            }

            UpdateStatusBarToolBarsAndMenus();
        }

        /// <summary>
        /// The current project is closed before the file dialog opens, so cancelling the dialog
        /// leaves no project open.
        /// </summary>
        private void OpenProject()
        {
            CloseProject();

            using (OpenFileDialog openFileDialog = new OpenFileDialog { Filter = Resources.ScopeProjectFileFilter })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    OpenProjectWithErrorHandling(openFileDialog.FileName);
                }
            }

            UpdateStatusBarToolBarsAndMenus();
        }

        /// <summary>
        /// Opens a project file and reports any problem to the user, so callers do not need their
        /// own handling.
        /// </summary>
        private void OpenProjectWithErrorHandling(string fileName)
        {
            try
            {
                m_uiProjectManager = new UIProjectManager(new ProjectManager(m_coreManager));

                StringBuilder errors = new StringBuilder();

                // TryOpen gathers non-fatal problems into the builder; the project stays open and
                // the collected text is logged and shown.
                m_uiProjectManager.TryOpen(fileName, errors);

                if (errors.Length > 0)
                {
                    _logger.Error(errors.ToString());
                    LantariaMessageBox.ShowError(this, Resources.Error, errors.ToString());
                }
            }
            catch (FileFormatException ex)
            {
                // On any thrown failure the manager reference is cleared so no half-opened project
                // is treated as open; the three catches differ only in the message shown.
                m_uiProjectManager = null;
                _logger.Error(ex);
                LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
            }
            catch (IOException ex)
            {
                m_uiProjectManager = null;
                _logger.Error(ex);
                LantariaMessageBox.ShowError(this, ex.Message);
            }
            catch (Exception ex) // all on purpose
            {
                m_uiProjectManager = null;
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(this, ex);
            }
        }

        /// <summary>
        /// Does nothing when no project is open, and nothing when the dialog is cancelled.
        /// </summary>
        private void SaveProjectAs()
        {
            if (m_uiProjectManager != null)
            {
                // AddExtension with DefaultExt appends ".vsscope" when the user types a name
                // without an extension.
                using (SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = Resources.ScopeProjectFileFilter, AddExtension = true, DefaultExt = "vsscope" })
                {
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // The current layouts are written into the project before saving, so
                            // the file holds the view state as it is now.
                            SetGuiObjectsToProject();

                            m_uiProjectManager.SaveAs(saveFileDialog.FileName);
                        }
                        catch (IOException ex)
                        {
                            // IO and access failures are shown with the target file name and
                            // logged; any other exception goes to the caller.
                            LantariaMessageBox.ShowError(Resources.Error, String.Format(Resources.ErrorMessage_Save, saveFileDialog.FileName));
                            _logger.Error(ex, "Failed to save the project");
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            LantariaMessageBox.ShowError(Resources.Error, String.Format(Resources.ErrorMessage_Save, saveFileDialog.FileName));
                            _logger.Error(ex, "Error while trying to save the project");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves to the project's existing file name, with the same layout capture and error
        /// handling as SaveProjectAs; a project manager must exist.
        /// </summary>
        private void Save()
        {
            try
            {
                SetGuiObjectsToProject();

                m_uiProjectManager.Save();
            }
            catch (IOException ex)
            {
                LantariaMessageBox.ShowError(Resources.Error, String.Format(Resources.ErrorMessage_Save, m_uiProjectManager.FileName));
                _logger.Error(ex, "Failed to save the project");
            }
            catch (UnauthorizedAccessException ex)
            {
                LantariaMessageBox.ShowError(Resources.Error, String.Format(Resources.ErrorMessage_Save, m_uiProjectManager.FileName));
                _logger.Error(ex, "Error while trying to save the project");
            }
        }

        /// <summary>
        /// Stores each layout under its own LayoutIdentifier, so reopening the project can restore
        /// the document view and the tree view separately.
        /// </summary>
        private void SetGuiObjectsToProject()
        {
            if (m_currentDocument != null)
            {
                m_uiProjectManager.SetGuiObject(m_currentDocument.LayoutIdentifier, m_currentDocument.SaveLayout());
            }

            m_uiProjectManager.SetGuiObject(m_configurationView.LayoutIdentifier, m_configurationView.SaveLayout());
        }

        /// <summary>
        /// Ends the open project: it may save, then clears the document view and the tree, and
        /// disposes the project manager.
        /// </summary>
        private void CloseProject()
        {
            if (m_uiProjectManager != null)
            {
                // AskForSavingIfNeeded returns false when the project is already saved or the user
                // declined; only the first case also passes Saved, and then Save rewrites the file
                // so the current layouts are stored.
                if (!AskForSavingIfNeeded() && m_uiProjectManager.Saved && m_uiProjectManager.ProjectOpened)
                {
                    Save();
                }

                // Clearing the selection first stops the running document controller before the
                // project it belongs to is closed.
                SetSelectedConfigurationTreeNode(null);
                m_configurationView.ClearConfiguration();
                m_uiProjectManager.Close();
                m_uiProjectManager.Dispose();
                m_uiProjectManager = null;
            }

            UpdateStatusBarToolBarsAndMenus();
        }

        /// <summary>
        /// Returns true only when an unsaved project exists and the user chose Yes; in that case
        /// SaveProjectAs has already run, even if its file dialog was cancelled.
        /// </summary>
        private bool AskForSavingIfNeeded()
        {
            if ((m_uiProjectManager != null) && !m_uiProjectManager.Saved)
            {
                if (LantariaMessageBox.ShowQuestionYesNo(this, Resources.SaveProjectConfirmationTitle, Resources.SaveProjectConfirmationMessage) == DialogResult.Yes)
                {
                    SaveProjectAs();
                    return true;
                }
            }

            return false;
        }

        #region Access Right

        /// <summary>
        /// Subscribes to inactivity logout and to principal changes, which refresh the bars, then
        /// starts at the default level with auto-logout off.
        /// </summary>
        private void InitAccessRight()
        {
            AutoLogout.Instance.InActivityLogout += PerformInactivityLogout;
            LantariaPrincipal.CurrentChanged += OnPrincipalChanged;
            SwitchToDefaultUserLevel();
        }

        /// <summary>
        /// Shows the login dialog set up for the access-right source of the connected interface and
        /// applies the validated principal only on OK.
        /// </summary>
        private void HandleLoginCommand()
        {
            using (LantariaLoginDialog loginDialog = new LantariaLoginDialog())
            {
                loginDialog.LoginValidating += OnLoginValidating;

                // The two checks exclude each other: a connected interface without access-rights
                // support uses local host accounts, one with support uses its own prefix, and when
                // disconnected neither mode is set.
                if (CanUseAccessRightOnLocalHost)
                {
                    loginDialog.SetDomainMode(DomainMode.LocalHost, null);
                }
                else if (CanUseAccessRightOnDataInterface)
                {
                    loginDialog.SetDomainMode(DomainMode.DataInterface, m_coreManager.DataInterface.AccessRightsProvider.GetRightsPrefix());
                }

                if (loginDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // m_validatedPrincipal was filled by HandleLoginValidating during the dialog;
                    // enabling auto-logout starts inactivity tracking for the logged-in user.
                    LantariaPrincipal.Current = m_validatedPrincipal;
                    AutoLogout.Instance.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Checks each login entry against its source and builds a principal from a clone of the
        /// current one, so nothing changes until the dialog returns OK.
        /// </summary>
        private void HandleLoginValidating(LoginEventArgs e)
        {
            bool isValid = false;

            // Clone current principal
            LantariaPrincipal newPrincipal = LantariaPrincipal.Current.Clone();

            m_validatedPrincipal = null;

            var loginDetailsCollection = e.LoginDetailsCollection;
            // The result starts true only when there is at least one entry, so an empty collection
            // is always rejected.
            if (loginDetailsCollection.Count > 0)
            {
                isValid = true;
            }

            var canUseAccessRightOnDataInterface = CanUseAccessRightOnDataInterface;
            IAccessRightsProvider accessRightsProvider = null;
            string dataSourcePrefix = String.Empty;
            if (canUseAccessRightOnDataInterface)
            {
                accessRightsProvider = m_coreManager.DataInterface.AccessRightsProvider;
                dataSourcePrefix = accessRightsProvider.GetRightsPrefix();
            }

            // Check Login
            foreach (LoginDetails loginDetails in loginDetailsCollection)
            {
                // Entries are matched by ValidationSource: "LocalHost" goes to the local supplier
                // and the interface prefix goes to the interface provider; entries with any other
                // source are skipped.
                if (loginDetails.ValidationSource.Equals("LocalHost"))
                {
                    LantariaPrincipal localHostPrincipal;
                    // LogOut
                    if (loginDetails.IsLogOut)
                    {           
                        localHostPrincipal = LocalHostAccessRightsSupplier.Instance.LogOut();
                        if (localHostPrincipal != null)
                        {
                            // Logout is always successful
                            newPrincipal.RemoveRoles("LocalHost");
                            // Logout entries never change isValid; when the supplier returns a
                            // principal, the roles of that source are swapped for the returned
                            // ones.
                            newPrincipal.AddRoles(localHostPrincipal.Roles);
                        }
                    }
                    else
                    {
                        // Each login ANDs its result into isValid, so one failed entry rejects the
                        // whole dialog; roles from a returned principal are applied even when
                        // validation fails.
                        isValid &= LocalHostAccessRightsSupplier.Instance.ValidateAccess(loginDetails.UserName, loginDetails.Password, out localHostPrincipal);
                        if (localHostPrincipal != null)
                        {
                            newPrincipal.RemoveRoles("LocalHost");
                            newPrincipal.AddRoles(localHostPrincipal.Roles);
                        }
                    }
                }
                else if (canUseAccessRightOnDataInterface && loginDetails.ValidationSource.Equals(dataSourcePrefix))
                {
                    LantariaPrincipal dataSourcePrincipal;

                    // LogOut
                    if (loginDetails.IsLogOut)
                    {
                        dataSourcePrincipal = accessRightsProvider.LogOut();
                        if (dataSourcePrincipal != null)
                        {
                            // Logout is always successful
                            newPrincipal.RemoveRoles(dataSourcePrefix);
                            newPrincipal.AddRoles(dataSourcePrincipal.Roles);
                        }
                    }
                    else
                    {
                        (LantariaPrincipal, string) validationResult;
                        // The provider returns a tuple; only its principal part is used here.
                        isValid &= accessRightsProvider.ValidateAccess(loginDetails.UserName, loginDetails.Password, out validationResult);
                        dataSourcePrincipal = validationResult.Item1;
                        if (dataSourcePrincipal != null)
                        {
                            newPrincipal.RemoveRoles(dataSourcePrefix);
                            newPrincipal.AddRoles(dataSourcePrincipal.Roles);
                        }
                    }
                }
            }

            // Stored even when invalid; HandleLoginCommand reads it only after an OK result.
            m_validatedPrincipal = newPrincipal;

            e.IsValid = isValid;

        }

        /// <summary>
        /// Inactivity logout can be raised off the UI thread, so the reset and the notice dialog
        /// are marshalled to the form.
        /// </summary>
        private void PerformInactivityLogout()
        {
            this.InvokeIfRequired(() =>
             {
                 // The level is reset before the notice is shown, so rights are already removed
                 // while the dialog is open.
                 SwitchToDefaultUserLevel();

                 // ShutDown Dialog Box
                 using (AutoLogoutDialog dialog = new AutoLogoutDialog { Text = Resources.Application_Title })
                 {
                     dialog.ShowDialog(this);
                 }
             });
        }

        /// <summary>
        /// Sets the default principal and turns auto-logout off, since nobody is left to log out.
        /// </summary>
        private static void SwitchToDefaultUserLevel()
        {
            LantariaPrincipal.Current = LantariaPrincipal.Default;
            AutoLogout.Instance.Enabled = false;
        }

        /// <summary>
        /// Shows the level for the source in use; when no interface is connected the caption is
        /// empty. With access rights on the interface the text is the interface name, then the
        /// label, then the level.
        /// </summary>
        private void DisplayUserLevel()
        {
            string userLevel = String.Empty;

            if (CanUseAccessRightOnLocalHost)
            {
                userLevel = String.Format("{0} {1}", Resources.StatusBar_LabelLocalHostUserLevel, AccessRightsUtility.GetUserLevel("LocalHost"));
            }
            else if (CanUseAccessRightOnDataInterface)
            {
                userLevel = String.Format("{0} {1} {2}", m_coreManager.DataInterface.Name, Resources.StatusBar_LabelDataInterfaceUserLevel, AccessRightsUtility.GetUserLevel(m_coreManager.DataInterface.AccessRightsProvider.GetRightsPrefix()));
            }

            m_barStaticItemUserLevel.Caption = userLevel;
        }

        #endregion

        /// <summary>
        /// Serialises SetSelectedConfigurationTreeNode, which is reached from tree selection,
        /// CloseProject and OnConfigurationChanged.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Replaces the document area with the view for the given node; null only clears it.
        /// </summary>
        private void SetSelectedConfigurationTreeNode(ConfigurationTreeNode treeNode)
        {
            lock(m_lock)
            try
            {
                _logger.Debug("Enter into SetSelectedConfigurationTreeNode");

                if (m_currentDocument != null)
                {
                    // The outgoing document's layout is stored and its controller stopped before
                    // the swap, so switching nodes keeps each view's layout and leaves at most one
                    // controller running.
                    m_uiProjectManager.SetGuiObject(m_currentDocument.LayoutIdentifier, m_currentDocument.SaveLayout());

                    if (m_currentDocument.Controller.Started)
                    {
                        m_currentDocument.Controller.Stop();
                    }

                    m_currentDocument = null;
                }

                m_coreManager.TreeNode = treeNode;
                // The panel and the update-time item are reset first, so a node type with no
                // registered view leaves an empty area with no time shown.
                m_tlpMainLayout.Controls.Clear();

                m_barItemLastDataUpdate.Visibility = BarItemVisibility.Never;
                m_barItemLastDataUpdate.Caption = String.Empty;

                if (treeNode != null)
                {
                    // Views are looked up by node type; the same instance is reused each time that
                    // type is selected.
                    if (WinformControlsProvider.UserControls.TryGetValue(treeNode.TreeNodeType, out m_currentDocument))
                    {
                        m_barItemLastDataUpdate.Caption = Resources.DataUpdateTimeStatusText + Resources.DataUpdateTimeNotUpdateYet;
                        m_currentDocument.Controller.DataUpdateTimeChanged += OnControllerDataUpdateTimeChanged;
                        // The update-time item is shown only for controllers that raise the time
                        // event; others keep it hidden after the placeholder text is set.
                        m_barItemLastDataUpdate.Visibility = m_currentDocument.Controller.SupportsDataUpdateTimeEvent ? BarItemVisibility.Always : BarItemVisibility.Never;
                        m_currentDocument.Controller.Start();
                        m_currentDocument.Control.Dock = DockStyle.Fill;

                        IXmlSerializable layout;
                        // A layout saved in the project under the document's identifier is
                        // restored before the control is added.
                        if (m_uiProjectManager.TryGetGuiObject(m_currentDocument.LayoutIdentifier, out layout))
                        {
                            m_currentDocument.RestoreLayout(layout);
                        }
                        m_tlpMainLayout.Controls.Add(m_currentDocument.Control);
                    }
                }

                _logger.Debug("Exit from SetSelectedConfigurationTreeNode");
            }
            catch (ConnectionException ex)
            {
                // A connection failure while starting acquisition is logged at debug level and
                // shown; the document reference set above is kept.
                _logger.Debug(ex, "Error while starting acquisition on the data interface.");
                LantariaMessageBox.ShowError(this, Resources.DataInterfaceConnectionError);
            }
        }

        private void OnControllerDataUpdateTimeChanged(IDocumentController sender, Lantaria.EventArgs<DateTime> args)
        {
            // The event may come from a worker thread, so the caption update is posted to the main
            // thread and the UTC-based time is shown as local time.
            this.BeginInvokeInMainThread(() => m_barItemLastDataUpdate.Caption = Resources.DataUpdateTimeStatusText + args.Data.ToLocalTime());
        }

        /// <summary>
        /// Reloads the tree when CoreManager reports a new configuration, clearing the current
        /// selection first.
        /// </summary>
        private void OnConfigurationChanged(CoreManager sender, EventArgs args)
        {
            this.InvokeIfRequired(() =>
            {
                try
                {
                    SetSelectedConfigurationTreeNode(null);
                    m_configurationView.ClearConfiguration();

                    LoadingConfigurationProgressForm loadingForm = null;
                    this.InvokeIfRequired(() => { loadingForm = new LoadingConfigurationProgressForm(); });
                    try
                    {
                        // Display the loading configuration progress form, it will retrieve the active configuration
                        loadingForm.StartPosition = FormStartPosition.CenterParent;

                        IEnumerable<ResultInfo> results = null;
                        // The form runs this action to fetch the active configuration; it fills
                        // results, and the form exposes the configuration and any exception
                        // afterwards.
                        loadingForm.Action = () => m_coreManager.DataInterface.ConfigurationProvider.GetActiveConfiguration(out results, out _);
                        loadingForm.Operations = m_coreManager.DataInterface.ConfigurationProvider.GettingConfigurationOperations.ToArray();

                        this.InvokeIfRequired(() => loadingForm.ShowDialog(this));

                        // Get the loaded configuration and process it
                        LantariaConfiguration configuration = loadingForm.Configuration;

                        // No configuration with a stored exception is rethrown into the outer
                        // catch; without an exception the user is told there is no active
                        // configuration.
                        if (configuration == null)
                        {
                            if (loadingForm.LoadingException != null)
                            {
                                throw loadingForm.LoadingException;
                            }

                            this.InvokeIfRequired(() => LantariaMessageBox.ShowError(this, Resources.LoadingConfigurationTitle, Resources.LoadingConfigurationNoActiveConfiguration));
                        }
                        else if (results.Any(r => r.Result == Result.Error))
                        {
                            // Display errors that might have occurred while retrieving the configuration and ask if user want to open the scope project
                            DialogResult dialogResult = DialogResult.Cancel;
                            // The error messages are joined one per line with a "- " prefix;
                            // answering No closes the project, answering Yes loads the tree
                            // despite the errors.
                            this.InvokeIfRequired(() => dialogResult = LantariaMessageBox.ShowErrorYesNo(this, Resources.LoadingConfigurationTitle, String.Format(Resources.LoadingConfigurationWarningMessage, string.Join(Environment.NewLine, results.Where(r => r.Result == Result.Error).Select(r => "- " + r.Message).ToArray()))));

                            if (dialogResult != DialogResult.Yes)
                            {
                                m_coreManager.CloseProject();
                            }
                            else
                            {
                                // Update configuration view
                                m_configurationView.SetConfiguration(configuration);

                                // Update configuration view layout
                                ConfigurationViewControlLayout failLayout;
                                if (m_uiProjectManager.TryGetGuiObject(m_configurationView.LayoutIdentifier, out failLayout))
                                {
                                    this.InvokeIfRequired(() => m_configurationView.RestoreLayout(failLayout));
                                }
                            }
                        }
                        else
                        {
                            // Update configuration view
                            m_configurationView.SetConfiguration(configuration);

                            // Update configuration view layout
                            ConfigurationViewControlLayout layout;
                            if (m_uiProjectManager.TryGetGuiObject(m_configurationView.LayoutIdentifier, out layout))
                            {
                                this.InvokeIfRequired(() => m_configurationView.RestoreLayout(layout));
                            }
                        }
                    }
                    finally
                    {
                        // The progress form is disposed on every path, including a rethrown
                        // loading exception.
                        this.InvokeIfRequired(() => loadingForm.Dispose());
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the reload is logged and shown with its message instead of
                    // leaving the handler.
                    _logger.Error(ex, "Unknown error during configuration change treatment.");
                    this.InvokeIfRequired(() => LantariaMessageBox.ShowUnhandledError(this, String.Format(Resources.LoadingConfigurationUnknownError, ex.Message), ex));
                }
            });
        }

        /// <summary>
        /// Posts the title update to the UI thread with BeginInvoke, so the raising code does not
        /// wait for it.
        /// </summary>
        private void OnProjectChanged(CoreManager sender, Lantaria.EventArgs<string> args)
        {
            ThreadStart invoker = () => SetApplicationTitle(args.Data);

            BeginInvoke(invoker);
        }

        /// <summary>
        /// With a project open and a name "Line A" the title becomes "Line A - " plus the base
        /// title; an empty name or no project gives the base title alone.
        /// </summary>
        private void SetApplicationTitle(string name)
        {
            if (m_uiProjectManager != null)
            {
                Text = String.IsNullOrEmpty(name) ? m_baseApplicationName : String.Format("{0} - {1}", name, m_baseApplicationName);
            }
            else
            {
                Text = m_baseApplicationName;
            }
        }

        #region Status bar, toolbars and menus

        /// <summary>
        /// Runs the three refreshes on the UI thread, since principal changes and project
        /// operations may call it from elsewhere.
        /// </summary>
        private void UpdateStatusBarToolBarsAndMenus()
        {
            Action action = () =>
            {
                UpdateToolBar();
                UpdateMenus();
                UpdateStatusBar();
            };

            this.InvokeIfRequired(action);
        }

        private void UpdateToolBar()
        {
            // Login needs a connected interface; Save As and Close need an open project in
            // CoreManager.
            m_barButtonLogin.Enabled = IsDataInterfaceConnected;
            m_menuSubItemSaveAs.Enabled = m_coreManager.IsProjectOpened;
            m_menuSubItemClose.Enabled = m_coreManager.IsProjectOpened;
        }

        private void UpdateMenus()
        {
            m_menuSubItemLogin.Enabled = IsDataInterfaceConnected;
        }

        private void UpdateStatusBar()
        {
            // The user level is shown only while an interface is connected, matching the empty
            // text DisplayUserLevel gives otherwise.
            m_barStaticItemUserLevel.Visibility = IsDataInterfaceConnected? BarItemVisibility.Always : BarItemVisibility.Never;
            DisplayUserLevel();
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Checks each link for null, so it is false before any interface is assigned.
        /// </summary>
        private bool IsDataInterfaceConnected => (m_coreManager != null) 
                                              && (m_coreManager.DataInterface != null) 
                                              && m_coreManager.DataInterface.IsConnected;

        /// <summary>
        /// This and the next property split a connected interface by access-rights support; both
        /// are false when disconnected.
        /// </summary>
        private bool CanUseAccessRightOnDataInterface => IsDataInterfaceConnected && m_coreManager.DataInterface.IsAccessRightsSupported;

        private bool CanUseAccessRightOnLocalHost => IsDataInterfaceConnected && !m_coreManager.DataInterface.IsAccessRightsSupported;

        #endregion

        #region Fields

        /// <summary>
        /// The process-wide CoreManager, shared with the project managers created here; it is
        /// disposed in the designer part's Dispose.
        /// </summary>
        private readonly CoreManager m_coreManager = CoreManager.Instance;
        /// <summary>
        /// Null whenever no project is open; CloseProject and failed opens reset it.
        /// </summary>
        private UIProjectManager m_uiProjectManager;
        /// <summary>
        /// The view shown for the selected node, or null when none is shown.
        /// </summary>
        private IScopeDocument m_currentDocument;

        private readonly string m_argumentProjectFile;
        private readonly string m_baseApplicationName;
        /// <summary>
        /// Written during login validation and read only when the login dialog returns OK.
        /// </summary>
        private LantariaPrincipal m_validatedPrincipal;

        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.Scope.MainForm");

        #endregion
    }
}
