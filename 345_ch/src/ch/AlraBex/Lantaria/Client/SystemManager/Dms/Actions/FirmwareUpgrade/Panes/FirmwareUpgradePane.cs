/*
 * A wizard page that lets the user pick a firmware file and shows the firmware versions currently
 * on the selected modules. On construction it starts a monitored task that asks the
 * FirmwareUpgradeController for each module's component versions and fills a grouped grid with one
 * FirmwareStatusInfo row per displayed component. Each change or validation of the file editor
 * reloads the file, hands it to the controller and checks it against the module type and every
 * module's versions. Next is allowed only once both the version query and the file check have
 * succeeded.
 */
using System;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.Panes
{
    internal class FirmwareUpgradePane : WizardUserControl
    {
        #region Fields

        /// <summary>
        /// Serializes ValidateFirmwareFile, which can be entered from both EditValueChanged and
        /// Validating.
        /// </summary>
        private readonly object _firmwareFileValidationLock = new object();
        /// <summary>
        /// Result of the last file check; read together with _gotFirmwareVersionSuccessfully by
        /// CheckIfAllowNext.
        /// </summary>
        private bool _firmwareFileValid;
        private IContainer components;
        private TableLayoutPanel _TlpMain;
        private LabelControl _lblFirmwareFile;
        private ButtonEdit _bttEdtFirmwareFile;
        /// <summary>
        /// Grid data source; rows are added once the version query finishes and their NewVersion is
        /// rewritten on each successful file check.
        /// </summary>
        private readonly BindingList<FirmwareStatusInfo> _firmwareStatusInfos = new BindingList<FirmwareStatusInfo>();
        private LabelControl _lblFirmwareStatus;
        private GridControl _grdFirmwareStatus;
        private GridView _grdViewFirmwareStatus;
        private GridColumn _colComponent;
        private GridColumn _colCurrentVersion;
        private GridColumn _gridColumnModuleSerialNumber;
        private bool _gotFirmwareVersionSuccessfully;
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly FirmwareUpgradeController _firmwareUpgradeAction;
        /// <summary>
        /// Pairs of module node and its reported versions; Item2 may be null for a module, and such
        /// modules get no grid rows.
        /// </summary>
        private IEnumerable<Tuple<DmsModuleNode, XnpDeviceVersions>> _deviceVersions;

        #endregion Fields

        #region Constructor

        public FirmwareUpgradePane(FirmwareUpgradeController action)
        {
            InitializeComponent();
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // Next stays disabled until CheckIfAllowNext finds both a successful version query and
            // a valid file.
            AllowNext = false;

            _firmwareUpgradeAction = action;

            _firmwareStatusInfos.AllowEdit = true;
            _firmwareStatusInfos.RaiseListChangedEvents = true;
            _grdFirmwareStatus.DataSource = _firmwareStatusInfos;

            // The file editor stays disabled until at least one module with reported versions has
            // been loaded into the grid, so validation normally runs after _deviceVersions is set.
            _bttEdtFirmwareFile.Enabled = false;

            SetComponentVersions();
        }

        #endregion Constructor

        #region Private Methods

        private void SetComponentVersions()
        {
            // The query result and the list of failed modules are stored first, then all grid and
            // control changes go through ExecuteOnDialog.
            MonitoredTask.ExecuteTask(() =>
            {
                _gotFirmwareVersionSuccessfully = _firmwareUpgradeAction.TryGetFirmwareVersions(out var deviceVersions, out var modulesWhereGettingFirmwareVersionFailed);
                _deviceVersions = deviceVersions;

                ExecuteOnDialog(() =>
                {
                    FirmwareComponentId? componentId = null;
                    if (_gotFirmwareVersionSuccessfully)
                    {
                        foreach (var device in _deviceVersions)
                        {
                            if (device.Item2 == null) continue;
                            // componentId is set by the Where predicate for the same element just
                            // before the loop body reads it, because Where is evaluated lazily one
                            // element at a time; only components that convert and are marked as
                            // displayed produce rows.
                            foreach (var component in device.Item2.Components.Where(c => ModuleVersions.TryConvertToModuleVersion(c.Id, out componentId) && componentId.HasValue && componentId.HasValue && ModuleVersions.IsDisplayed(componentId.Value)))
                            {
                                if(componentId.HasValue)
                                    _firmwareStatusInfos.Add(new FirmwareStatusInfo(ModuleVersions.ToLocalizedString(componentId.Value), component.Version, _firmwareUpgradeAction.Firmware?.Pnr ?? string.Empty, device.Item1.Text));
                            }

                            // Runs once per module with versions, so a single such module is
                            // enough to enable file selection.
                            _bttEdtFirmwareFile.Enabled = true;
                            CheckIfAllowNext();
                        }
                    }
                    else
                    {
                        ExecuteOnDialog(() =>
                        {
                            // Each failed module's Text is placed on its own line after a leading
                            // line break, e.g. two failures give "\nA\nB" in the message.
                            Dialog.SignalFatalError(this, string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformationForModules
                                , Environment.NewLine + string.Join(Environment.NewLine, modulesWhereGettingFirmwareVersionFailed.Select(m => m.Text))));
                        });
                    }
                });
            }, "Get firmware version");
        }

        private void CheckIfAllowNext() => ExecuteOnDialog(() => AllowNext = _gotFirmwareVersionSuccessfully && _firmwareFileValid);

        private void ValidateFirmwareFile()
        {
            lock (_firmwareFileValidationLock)
            {
                // A null EditValue yields a null name, for which File.Exists returns false, so an
                // empty editor takes the missing-file branch.
                var filename = _bttEdtFirmwareFile.EditValue?.ToString();
                if (!System.IO.File.Exists(filename))
                {
                    _firmwareFileValid = false;
                    _bttEdtFirmwareFile.ErrorText = Properties.Resources.InexistantFiremwareFile;
                }
                else
                {
                    try
                    {
                        var ff = new DmsModuleFirmware(filename);
                        // The firmware is given to the controller before the compatibility checks,
                        // because both checks read it from the controller; it stays there even if
                        // the checks fail.
                        _firmwareUpgradeAction.Firmware = ff;

                        if (!_firmwareUpgradeAction.IsModuleTypeCompatibleWithFirmware(out var errorMessage))
                        {
                            _firmwareFileValid = false;
                            _bttEdtFirmwareFile.ErrorText = errorMessage;
                        }
                        else
                        {
                            // Attention, plusieurs modules, avec peut-être des versions différentes, pourraient être sélectionnés.
                            // Par conséquent, la vérification de cohérence entre la version de l'appareil et la nouvelle version à installer doit
                            // se faire pour chacun des modules sélectionnés. Le fichier firmware étant unique, il serait envisageable de permettre à
                            // l'utilisateur de ne pas appliquer la mise à jour à un module dont la version actuelle ne le permettrait pas.
                            // A l'heure actuelle, cette affaire n'impose pas une telle flexibilité.
                            var isValid = true;

                            var errorMessageBuilder = new StringBuilder();
                            // Every module is checked so that the error text lists all
                            // incompatible modules, one "ModuleText: message" line each, rather
                            // than stopping at the first.
                            foreach (var device in _deviceVersions)
                            {
                                if (!_firmwareUpgradeAction.IsModuleVersionCompatibleWithFirmware(device.Item2, out errorMessage))
                                {
                                    errorMessageBuilder.AppendLine(string.Format("{0}: {1}", device.Item1.Text, errorMessage));
                                    isValid = false;
                                    continue;
                                }

                                // For each compatible module, every row, not just that module's
                                // rows, gets the file's Pnr as its new version.
                                _grdViewFirmwareStatus.BeginUpdate();
                                foreach (var info in _firmwareStatusInfos)
                                {
                                    info.NewVersion = ff.Pnr;
                                }
                                _grdViewFirmwareStatus.EndUpdate();
                                _bttEdtFirmwareFile.ErrorText = string.Empty;
                            }
                            _firmwareFileValid = isValid;
                            // Overwrites any per-module clearing above; the text is empty only
                            // when every module passed.
                            _bttEdtFirmwareFile.ErrorText = errorMessageBuilder.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug(ex, "Exception when validating Firmware.");
                        _firmwareFileValid = false;
                        // Any exception while loading or checking the file is logged at debug
                        // level and reported as an invalid file.
                        _bttEdtFirmwareFile.ErrorText = Properties.Resources.InvalidFirmwareFile;
                    }
                }
                CheckIfAllowNext();
            }
        }

        /// <summary>
        /// Runs the action through InvokeIfRequired and logs any exception as an error instead of
        /// letting it escape the callback.
        /// </summary>
        private void ExecuteOnDialog(Action action)
        {
            this.InvokeIfRequired(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, null);
                }
            });
        }

        private void OnFirmwareFileValidating(object sender, CancelEventArgs e)
        {
            ValidateFirmwareFile();
            // Cancelling the Validating event keeps focus in the editor while the file is invalid.
            e.Cancel = !_firmwareFileValid;
        }

        private void OnBttFirmwareFileClick(object sender, ButtonPressedEventArgs e)
        {
            // The start folder is the parent of the Firmware special folder combined with the
            // controller's FirmwareFolder; e.g. "C:\Data\Firmware" becomes "C:\Data\Firmware\..\",
            // then "C:\Data\", then "C:\Data\" plus FirmwareFolder.
            var gotFolder = LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.Firmware);
            var path = gotFolder.FullName;
            path = System.IO.PathEx.EnsureFinalDirectorySeparatorChar(path);
            path = System.IO.Path.GetFullPath($"{path}..{System.IO.Path.DirectorySeparatorChar}");

            path = System.IO.Path.Combine(path, _firmwareUpgradeAction.FirmwareFolder);

            var existingDirectory = System.IO.PathEx.GetExistingFolderPathPart(path);

            // When part of that path does not exist, the dialog opens in the existing part and the
            // full path is logged at debug level.
            if (existingDirectory != path)
            {
                _logger.Debug("No default Firmware folder. Use {0} instead.", path);
            }

            var openFileDialog = new OpenFileDialog
            {
                InitialDirectory = existingDirectory,
                Filter = _firmwareUpgradeAction.FirmwareFileFilter,
            };

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Setting Text fires EditValueChanged, which validates the chosen file; focusing
                // the editor lets the Validating check run when focus leaves it.
                _bttEdtFirmwareFile.Text = openFileDialog.FileName;
                _bttEdtFirmwareFile.Focus();
            }
        }

        private void OnGridViewCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Group rows for the current version column show only the value text, without the
            // usual column caption prefix.
            if (e.Info is GridGroupRowInfo info)
            {
                if (info.Column == _colCurrentVersion)
                {
                    info.GroupText = info.GroupValueText;
                }
            }
        }

        private void OnFirmwareValueChanged(object sender, EventArgs e) => ValidateFirmwareFile();

        #endregion Private Methods


        /// <summary>
        /// Disposes the designer container when disposing managed resources, then the base control.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With GroupCount 2 the two sorted columns, component and current version, become group
        /// levels, so each data row shows only the module text under its component and version.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this._TlpMain = new System.Windows.Forms.TableLayoutPanel();
            this._lblFirmwareStatus = new DevExpress.XtraEditors.LabelControl();
            this._bttEdtFirmwareFile = new DevExpress.XtraEditors.ButtonEdit();
            this._lblFirmwareFile = new DevExpress.XtraEditors.LabelControl();
            this._grdFirmwareStatus = new DevExpress.XtraGrid.GridControl();
            this._grdViewFirmwareStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._colComponent = new DevExpress.XtraGrid.Columns.GridColumn();
            this._colCurrentVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this._gridColumnModuleSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this._TlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bttEdtFirmwareFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grdFirmwareStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grdViewFirmwareStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // m_TlpMain
            // 
            this._TlpMain.ColumnCount = 2;
            this._TlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._TlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._TlpMain.Controls.Add(this._lblFirmwareStatus, 0, 2);
            this._TlpMain.Controls.Add(this._bttEdtFirmwareFile, 1, 0);
            this._TlpMain.Controls.Add(this._lblFirmwareFile, 0, 0);
            this._TlpMain.Controls.Add(this._grdFirmwareStatus, 0, 3);
            this._TlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._TlpMain.Location = new System.Drawing.Point(10, 10);
            this._TlpMain.Name = "m_TlpMain";
            this._TlpMain.RowCount = 4;
            this._TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._TlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._TlpMain.Size = new System.Drawing.Size(520, 280);
            this._TlpMain.TabIndex = 0;
            // 
            // lblFirmwareStatus
            // 
            this._lblFirmwareStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._TlpMain.SetColumnSpan(this._lblFirmwareStatus, 2);
            this._lblFirmwareStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFirmwareStatus.Location = new System.Drawing.Point(3, 47);
            this._lblFirmwareStatus.Name = "lblFirmwareStatus";
            this._lblFirmwareStatus.Size = new System.Drawing.Size(514, 18);
            this._lblFirmwareStatus.TabIndex = 2;
            this._lblFirmwareStatus.Text = "Firmware present on module(s)";
            // 
            // bttEdtFirmwareFile
            // 
            this._bttEdtFirmwareFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bttEdtFirmwareFile.Location = new System.Drawing.Point(76, 3);
            this._bttEdtFirmwareFile.Name = "bttEdtFirmwareFile";
            this._bttEdtFirmwareFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._bttEdtFirmwareFile.Properties.ValidateOnEnterKey = true;
            this._bttEdtFirmwareFile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnBttFirmwareFileClick);
            this._bttEdtFirmwareFile.Size = new System.Drawing.Size(441, 20);
            this._bttEdtFirmwareFile.TabIndex = 0;
            this._bttEdtFirmwareFile.EditValueChanged += new System.EventHandler(this.OnFirmwareValueChanged);
            this._bttEdtFirmwareFile.Validating += OnFirmwareFileValidating;
            // 
            // lblFirmwareFile
            // 
            this._lblFirmwareFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._lblFirmwareFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFirmwareFile.Location = new System.Drawing.Point(3, 3);
            this._lblFirmwareFile.Name = "lblFirmwareFile";
            this._lblFirmwareFile.Size = new System.Drawing.Size(67, 18);
            this._lblFirmwareFile.TabIndex = 1;
            this._lblFirmwareFile.Text = "Firmware file:";
            // 
            // grdFirmwareStatus
            // 
            this._TlpMain.SetColumnSpan(this._grdFirmwareStatus, 2);
            this._grdFirmwareStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this._grdFirmwareStatus.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this._grdFirmwareStatus.Location = new System.Drawing.Point(3, 71);
            this._grdFirmwareStatus.MainView = this._grdViewFirmwareStatus;
            this._grdFirmwareStatus.Name = "grdFirmwareStatus";
            this._grdFirmwareStatus.Size = new System.Drawing.Size(514, 206);
            this._grdFirmwareStatus.TabIndex = 3;
            this._grdFirmwareStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._grdViewFirmwareStatus});
            // 
            // grdViewFirmwareStatus
            // 
            this._grdViewFirmwareStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._colComponent,
            this._colCurrentVersion,
            this._gridColumnModuleSerialNumber});
            this._grdViewFirmwareStatus.GridControl = this._grdFirmwareStatus;
            this._grdViewFirmwareStatus.GroupCount = 2;
            this._grdViewFirmwareStatus.Name = "grdViewFirmwareStatus";
            this._grdViewFirmwareStatus.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this._grdViewFirmwareStatus.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this._grdViewFirmwareStatus.OptionsBehavior.AutoExpandAllGroups = true;
            this._grdViewFirmwareStatus.OptionsBehavior.Editable = false;
            this._grdViewFirmwareStatus.OptionsCustomization.AllowFilter = false;
            this._grdViewFirmwareStatus.OptionsView.ShowColumnHeaders = false;
            this._grdViewFirmwareStatus.OptionsView.ShowGroupPanel = false;
            this._grdViewFirmwareStatus.OptionsView.ShowIndicator = false;
            this._grdViewFirmwareStatus.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._colComponent, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._colCurrentVersion, DevExpress.Data.ColumnSortOrder.Ascending)});
            this._grdViewFirmwareStatus.CustomDrawGroupRow += OnGridViewCustomDrawGroupRow;
            // 
            // colComponent
            // 
            this._colComponent.Caption = "Component";
            this._colComponent.FieldName = "Component";
            this._colComponent.Name = "colComponent";
            this._colComponent.Visible = true;
            this._colComponent.VisibleIndex = 0;
            // 
            // colCurrentVersion
            // 
            this._colCurrentVersion.FieldName = "CurrentVersion";
            this._colCurrentVersion.Name = "colCurrentVersion";
            this._colCurrentVersion.Visible = true;
            this._colCurrentVersion.VisibleIndex = 0;
            // 
            // colModuleSerialNumber
            // 
            this._gridColumnModuleSerialNumber.Caption = "Module:";
            this._gridColumnModuleSerialNumber.FieldName = "ModuleSerialNumber";
            this._gridColumnModuleSerialNumber.Name = "colModuleSerialNumber";
            this._gridColumnModuleSerialNumber.Visible = true;
            this._gridColumnModuleSerialNumber.VisibleIndex = 0;
            // 
            // FirmwareUpgradePane
            // 
            this.Controls.Add(this._TlpMain);
            this.LongDescriptionText = "Please select the firmware upgrade file corresponding to the type of the device.";
            this.Name = "FirmwareUpgradePane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShortDescriptionText = "Select the firmware upgrade file";
            this.Title = "Select the firmware upgrade file";
            this._TlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._bttEdtFirmwareFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grdFirmwareStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grdViewFirmwareStatus)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// One grid row: a displayed component of one module with its current version and the
        /// version the chosen file would install.
        /// </summary>
        private class FirmwareStatusInfo : INotifyPropertyChanged
        {
            private string _newVersion;
            private string _currentVersion;

            public string Component { get; private set; }

            /// <summary>
            /// The shown text depends on NewVersion: with none it formats only the current version,
            /// otherwise a from-to text using both values.
            /// </summary>
            public string CurrentVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(NewVersion))
                        return string.Format(FirmwareUpgradeResources.FirmwareUpgradePane_Version, _currentVersion);
                    return string.Format(FirmwareUpgradeResources.FirmwareUpgradePane_FromVersionToVersion, _currentVersion, NewVersion);
                }
                private set { _currentVersion = value; }
            }

            public string ModuleSerialNumber { get; private set; }

            /// <summary>
            /// Changes raise PropertyChanged for "NewVersion"; the CurrentVersion text derived from
            /// it is redrawn when ValidateFirmwareFile ends its grid update.
            /// </summary>
            public string NewVersion
            {
                get => _newVersion;
                set
                {
                    _newVersion = value;
                    NotifyPropertyChanged("NewVersion");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The raw current version is kept in _currentVersion; the CurrentVersion getter
            /// formats it on every read.
            /// </summary>
            public FirmwareStatusInfo(string component, string currentVersion, string newVersion, string moduleSerialNumber)
            {
                Component = component;
                CurrentVersion = currentVersion;
                NewVersion = newVersion;
                ModuleSerialNumber = moduleSerialNumber;
            }

            private void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
