/*
 * Shows and edits a demodulation crest factor entity in a Windows Forms pane: a name box and a
 * state box sit on top, with a full display range control and an alarm setup control below. The
 * base pane drives the lifecycle. RegisterControls links the two boxes to entity properties along
 * with the roles that may write them. BindParameters and UnbindParameters pass the same entity to
 * both child controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class CrestFactorExtractionPane : ParameterBasePane
    {
        private IContainer components = null;

        public CrestFactorExtractionPane()
        {
            InitializeComponent();
        }

        #region AddOn

        private BindingWatcher  _rectifierWatcher;
        private Label           _lblName;
        private LantariaTextBox      _txtName;
        private TableLayoutPanel _tlpLeft;
        private TableLayoutPanel _tlpRight;
        private LantariaEnabledDisabledBox _edbState;
        private Label _lblState;
        private TableLayoutPanel _tlpMain;
        private Nevron.UI.WinForm.Controls.NGroupBox _grpAlarms;
        private ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl _alarmControl;
        private XmcFullDisplayRangeControl _fullDisplayRangeControl;
        private Nevron.UI.WinForm.Controls.NGroupBox _grpExtraction;
        private TableLayoutPanel _tlpExtraction;

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            // The alarm setup control gets its access rights from its own call, made after the
            // base pane's pass.
            _alarmControl.ApplyAccessRights();
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            var crestFactor = GetObject<DemodulationCrestFactorDataEntity>();

            _fullDisplayRangeControl.Bind(crestFactor);
            _alarmControl.BindAlarms(crestFactor);
        }

        protected override void UnbindParameters()
        {
            // The entity is fetched before anything is unbound, so the alarm control detaches from
            // the same object it was bound to.
            var crestFactor = GetObject<DemodulationCrestFactorDataEntity>();

            _fullDisplayRangeControl.Unbind();
            _alarmControl.UnbindAlarms(crestFactor);

            // The base unbinds last, the reverse of BindParameters.
            base.UnbindParameters();
        }

        protected override void RegisterControls()
        {
            var itemType = typeof(DemodulationCrestFactorDataEntity);

            // Only Master may write the name, while IsDisabled, shown beside the "Active:" label,
            // also accepts Admin.
            ControlsManager.RegisterControl(_txtName, nameof(DemodulationCrestFactorDataEntity.Name), itemType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(_edbState, nameof(DemodulationCrestFactorDataEntity.IsDisabled), itemType, BindingType.ReadWrite, LantariaRole.Master, LantariaRole.Admin);

            _alarmControl.RegisterControls(ControlsManager);
            _fullDisplayRangeControl.RegisterControls(ControlsManager);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main table stacks the extraction group at its auto height, the display range control
        /// at 90 px and alarms at 300 px. Name and state sit in two 50% columns with a 20 px gap
        /// between them.
        /// </summary>
        private void InitializeComponent()
        {
            _rectifierWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            _lblName = new System.Windows.Forms.Label();
            _txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            _tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            _tlpRight = new System.Windows.Forms.TableLayoutPanel();
            _edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            _lblState = new System.Windows.Forms.Label();
            _tlpMain = new System.Windows.Forms.TableLayoutPanel();
            _grpAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
            _alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            _fullDisplayRangeControl = new XmcFullDisplayRangeControl();
            _grpExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
            _tlpExtraction = new System.Windows.Forms.TableLayoutPanel();
            _tlpLeft.SuspendLayout();
            _tlpRight.SuspendLayout();
            _tlpMain.SuspendLayout();
            _grpAlarms.SuspendLayout();
            _grpExtraction.SuspendLayout();
            _tlpExtraction.SuspendLayout();
            SuspendLayout();
            // 
            // _lblName
            // 
            _lblName.AutoSize = true;
            _lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblName.Location = new System.Drawing.Point(3, 0);
            _lblName.Name = "_lblName";
            _lblName.Size = new System.Drawing.Size(38, 24);
            _lblName.TabIndex = 0;
            _lblName.Text = "Name:";
            _lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtName
            // 
            _txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtName.Enabled = true;
            _txtName.FieldReadOnly = false;
            _txtName.InformationMessage = "";
            _txtName.IsForwardNavigation = false;
            _txtName.Location = new System.Drawing.Point(46, 3);
            _txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            _txtName.Name = "_txtName";
            _txtName.NavigationName = null;
            _txtName.ReadOnly = false;
            _txtName.ShowNavigation = false;
            _txtName.Size = new System.Drawing.Size(370, 20);
            _txtName.TabIndex = 1;
            _txtName.UseDefaultLookAndFeel = true;
            _txtName.UseSystemPasswordChar = false;
            // 
            // _tlpLeft
            // 
            _tlpLeft.AutoSize = true;
            _tlpLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _tlpLeft.ColumnCount = 2;
            _tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tlpLeft.Controls.Add(_lblName, 0, 0);
            _tlpLeft.Controls.Add(_txtName, 1, 0);
            _tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            _tlpLeft.Location = new System.Drawing.Point(10, 10);
            _tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            _tlpLeft.Name = "_tlpLeft";
            _tlpLeft.RowCount = 2;
            _tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            _tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpLeft.Size = new System.Drawing.Size(419, 24);
            _tlpLeft.TabIndex = 24;
            // 
            // _tlpRight
            // 
            _tlpRight.AutoSize = true;
            _tlpRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _tlpRight.ColumnCount = 2;
            _tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tlpRight.Controls.Add(_edbState, 1, 0);
            _tlpRight.Controls.Add(_lblState, 0, 0);
            _tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            _tlpRight.Location = new System.Drawing.Point(449, 10);
            _tlpRight.Margin = new System.Windows.Forms.Padding(0);
            _tlpRight.Name = "_tlpRight";
            _tlpRight.RowCount = 3;
            _tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            _tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpRight.Size = new System.Drawing.Size(420, 24);
            _tlpRight.TabIndex = 23;
            // 
            // _edbState
            // 
            _edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            _edbState.Location = new System.Drawing.Point(93, 3);
            _edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            _edbState.Name = "_edbState";
            _edbState.Size = new System.Drawing.Size(324, 20);
            _edbState.TabIndex = 22;
            _edbState.Value = false;
            // 
            // _lblState
            // 
            _lblState.AutoSize = true;
            _lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblState.Location = new System.Drawing.Point(3, 0);
            _lblState.Name = "_lblState";
            _lblState.Size = new System.Drawing.Size(85, 24);
            _lblState.TabIndex = 14;
            _lblState.Text = "Active:";
            _lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tlpMain
            // 
            _tlpMain.ColumnCount = 1;
            _tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tlpMain.Controls.Add(_grpAlarms, 0, 2);
            _tlpMain.Controls.Add(_fullDisplayRangeControl, 0, 1);
            _tlpMain.Controls.Add(_grpExtraction, 0, 0);
            _tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            _tlpMain.Location = new System.Drawing.Point(0, 0);
            _tlpMain.Name = "_tlpMain";
            _tlpMain.RowCount = 3;
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            _tlpMain.Size = new System.Drawing.Size(891, 531);
            _tlpMain.TabIndex = 1;
            // 
            // _grpAlarms
            // 
            _grpAlarms.Controls.Add(_alarmControl);
            _grpAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            _grpAlarms.Location = new System.Drawing.Point(3, 162);
            _grpAlarms.Name = "_grpAlarms";
            _grpAlarms.Size = new System.Drawing.Size(885, 366);
            _grpAlarms.TabIndex = 5;
            _grpAlarms.TabStop = false;
            _grpAlarms.Text = "Alarms";
            // 
            // _alarmControl
            // 
            _alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _alarmControl.Location = new System.Drawing.Point(3, 16);
            _alarmControl.Margin = new System.Windows.Forms.Padding(0);
            _alarmControl.Name = "_alarmControl";
            _alarmControl.Size = new System.Drawing.Size(879, 347);
            _alarmControl.TabIndex = 1;
            // 
            // _fullDisplayRangeControl
            // 
            _fullDisplayRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _fullDisplayRangeControl.Location = new System.Drawing.Point(3, 72);
            _fullDisplayRangeControl.Margin = new System.Windows.Forms.Padding(0);
            _fullDisplayRangeControl.Name = "_fullDisplayRangeControl";
            _fullDisplayRangeControl.Size = new System.Drawing.Size(885, 84);
            _fullDisplayRangeControl.TabIndex = 2;
            // 
            // _grpExtraction
            // 
            _grpExtraction.AutoSize = true;
            _grpExtraction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _grpExtraction.Controls.Add(_tlpExtraction);
            _grpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            _grpExtraction.Location = new System.Drawing.Point(3, 3);
            _grpExtraction.Name = "_grpExtraction";
            _grpExtraction.Size = new System.Drawing.Size(885, 63);
            _grpExtraction.TabIndex = 1;
            _grpExtraction.TabStop = false;
            _grpExtraction.Text = "Extraction";
            // 
            // _tlpExtraction
            // 
            _tlpExtraction.AutoSize = true;
            _tlpExtraction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _tlpExtraction.ColumnCount = 3;
            _tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tlpExtraction.Controls.Add(_tlpRight, 2, 0);
            _tlpExtraction.Controls.Add(_tlpLeft, 0, 0);
            _tlpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            _tlpExtraction.Location = new System.Drawing.Point(3, 16);
            _tlpExtraction.Name = "_tlpExtraction";
            _tlpExtraction.Padding = new System.Windows.Forms.Padding(10);
            _tlpExtraction.RowCount = 2;
            _tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tlpExtraction.Size = new System.Drawing.Size(879, 44);
            _tlpExtraction.TabIndex = 1;
            // 
            // CrestFactorExtractionPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_tlpMain);
            Name = "CrestFactorExtractionPane";
            Size = new System.Drawing.Size(891, 531);
            _tlpLeft.ResumeLayout(false);
            _tlpLeft.PerformLayout();
            _tlpRight.ResumeLayout(false);
            _tlpRight.PerformLayout();
            _tlpMain.ResumeLayout(false);
            _tlpMain.PerformLayout();
            _grpAlarms.ResumeLayout(false);
            _grpExtraction.ResumeLayout(false);
            _grpExtraction.PerformLayout();
            _tlpExtraction.ResumeLayout(false);
            _tlpExtraction.PerformLayout();
            ResumeLayout(false);
        }
    }
}
