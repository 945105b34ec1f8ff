using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    partial class DmsXtranCrestFactorDataEntityPane
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _tlpMainLayout;
        private LantariaPhysicalValueBox _pvbBandStop;
        private LantariaPhysicalValueBox _pvbMainFrequency;
        private Nevron.UI.WinForm.Controls.NGroupBox _grpExtraction;
        private System.Windows.Forms.TableLayoutPanel _tlpExtraction;
        private System.Windows.Forms.TableLayoutPanel _tlpRight;
        private Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox _edbState;
        private System.Windows.Forms.Label _lblState;
        private System.Windows.Forms.TableLayoutPanel _tlpLeft;
        private System.Windows.Forms.Label _lblName;
        private Client.Configurator.Controls.TextBox.LantariaTextBox _txtName;
        private DevExpress.XtraEditors.GroupControl _grpFullDisplayMode;
        private System.Windows.Forms.TableLayoutPanel _tableFullDisplay;
        private System.Windows.Forms.TableLayoutPanel _tableFullDisplayRight;
        private Client.Configurator.Controls.CheckBox.LantariaCheckBox _ckbUseCustomFullDisplayRange;
        private Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _pvxFullDisplayMin;
        private DevExpress.XtraEditors.LabelControl _lblUseCustomFullDisplayRange;
        private DevExpress.XtraEditors.LabelControl _lblFullDisplayMin;
        private System.Windows.Forms.TableLayoutPanel _tableFullDisplayLeft;
        private Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox _pvxFullDisplayMax;
        private DevExpress.XtraEditors.LabelControl _lblFullDisplayMax;
        private DevExpress.XtraEditors.GroupControl _grpAlarms;
        private Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl _alarmControl;
        private Client.Configurator.Controls.TextBox.LantariaMemoBox _txtDescription;
        private DevExpress.XtraEditors.LabelControl _lblDescription;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._pvbBandStop = new LantariaPhysicalValueBox();
            this._pvbMainFrequency = new LantariaPhysicalValueBox();
            this._pvxFullDisplayMin = new Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this._lblDescription = new DevExpress.XtraEditors.LabelControl();
            this._txtDescription = new Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this._grpAlarms = new DevExpress.XtraEditors.GroupControl();
            this._alarmControl = new Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            this._grpFullDisplayMode = new DevExpress.XtraEditors.GroupControl();
            this._tableFullDisplay = new System.Windows.Forms.TableLayoutPanel();
            this._tableFullDisplayRight = new System.Windows.Forms.TableLayoutPanel();
            this._ckbUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this._lblUseCustomFullDisplayRange = new DevExpress.XtraEditors.LabelControl();
            this._lblFullDisplayMin = new DevExpress.XtraEditors.LabelControl();
            this._tableFullDisplayLeft = new System.Windows.Forms.TableLayoutPanel();
            this._pvxFullDisplayMax = new Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this._lblFullDisplayMax = new DevExpress.XtraEditors.LabelControl();
            this._grpExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
            this._tlpExtraction = new System.Windows.Forms.TableLayoutPanel();
            this._tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this._edbState = new Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this._lblState = new System.Windows.Forms.Label();
            this._tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this._lblName = new System.Windows.Forms.Label();
            this._txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this._pvbBandStop.Properties.BeginInit();
            this._pvbMainFrequency.Properties.BeginInit();
            this._pvxFullDisplayMin.Properties.BeginInit();
            this._tlpMainLayout.SuspendLayout();
            this._txtDescription.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpAlarms)).BeginInit();
            this._grpAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpFullDisplayMode)).BeginInit();
            this._grpFullDisplayMode.SuspendLayout();
            this._tableFullDisplay.SuspendLayout();
            this._tableFullDisplayRight.SuspendLayout();
            this._ckbUseCustomFullDisplayRange.Properties.BeginInit();
            this._tableFullDisplayLeft.SuspendLayout();
            this._pvxFullDisplayMax.Properties.BeginInit();
            this._grpExtraction.SuspendLayout();
            this._tlpExtraction.SuspendLayout();
            this._tlpRight.SuspendLayout();
            this._edbState.Properties.BeginInit();
            this._tlpLeft.SuspendLayout();
            this._txtName.Properties.BeginInit();
            this.SuspendLayout();

            // _pvbBandStop
            this._pvbBandStop.AllowScientificNotationDisplay = Winform.Controls.ScientificNotationOption.Default;
            this._pvbBandStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pvbBandStop.HideAngleConventionPart = false;
            this._pvbBandStop.Location = new System.Drawing.Point(396, 54);
            this._pvbBandStop.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._pvbBandStop.Name = "_pvbBandStop";
            this._pvbBandStop.PhysicalQuantity = null;
            this._pvbBandStop.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this._pvbBandStop.Size = new System.Drawing.Size(187, 20);
            this._pvbBandStop.TabIndex = 24;
            this._pvbBandStop.TabStop = false;
            this._pvbBandStop.UseDefaultLookAndFeel = false;

            // _pvbMainFrequency
            this._pvbMainFrequency.AllowScientificNotationDisplay = Winform.Controls.ScientificNotationOption.Default;
            this._pvbMainFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pvbMainFrequency.HideAngleConventionPart = false;
            this._pvbMainFrequency.Location = new System.Drawing.Point(94, 28);
            this._pvbMainFrequency.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._pvbMainFrequency.Name = "_pvbMainFrequency";
            this._pvbMainFrequency.PhysicalQuantity = null;
            this._pvbMainFrequency.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this._pvbMainFrequency.Size = new System.Drawing.Size(186, 20);
            this._pvbMainFrequency.TabIndex = 23;
            this._pvbMainFrequency.TabStop = false;
            this._pvbMainFrequency.UseDefaultLookAndFeel = false;

            // _pvxFullDisplayMin
            this._pvxFullDisplayMin.AllowScientificNotationDisplay = Winform.Controls.ScientificNotationOption.Default;
            this._pvxFullDisplayMin.BindingPropertyName = null;
            this._pvxFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pvxFullDisplayMin.Enabled = false;
            this._pvxFullDisplayMin.HideAngleConventionPart = false;
            this._pvxFullDisplayMin.Location = new System.Drawing.Point(103, 26);
            this._pvxFullDisplayMin.Margin = new System.Windows.Forms.Padding(2);
            this._pvxFullDisplayMin.Name = "_pvxFullDisplayMin";
            this._pvxFullDisplayMin.PhysicalQuantity = null;
            this._pvxFullDisplayMin.Size = new System.Drawing.Size(338, 20);
            this._pvxFullDisplayMin.TabIndex = 0;
            this._pvxFullDisplayMin.TabStop = false;
            this._pvxFullDisplayMin.UseDefaultLookAndFeel = true;

            // _tlpMainLayout
            this._tlpMainLayout.ColumnCount = 1;
            this._tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpMainLayout.Controls.Add(this._lblDescription, 0, 3);
            this._tlpMainLayout.Controls.Add(this._txtDescription, 0, 4);
            this._tlpMainLayout.Controls.Add(this._grpAlarms, 0, 2);
            this._tlpMainLayout.Controls.Add(this._grpFullDisplayMode, 0, 1);
            this._tlpMainLayout.Controls.Add(this._grpExtraction, 0, 0);
            this._tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            this._tlpMainLayout.Name = "_tlpMainLayout";
            this._tlpMainLayout.Padding = new System.Windows.Forms.Padding(10);
            this._tlpMainLayout.RowCount = 5;
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tlpMainLayout.Size = new System.Drawing.Size(936, 800);
            this._tlpMainLayout.TabIndex = 1;

            // _lblDescription
            this._lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblDescription.Location = new System.Drawing.Point(13, 616);
            this._lblDescription.Name = "_lblDescription";
            this._lblDescription.Size = new System.Drawing.Size(910, 18);
            this._lblDescription.TabIndex = 36;
            this._lblDescription.Text = "DESCRIPTION";

            // _txtDescription
            this._txtDescription.BindingPropertyName = null;
            this._txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtDescription.Location = new System.Drawing.Point(12, 640);
            this._txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._txtDescription.Name = "_txtDescription";
            this._txtDescription.Size = new System.Drawing.Size(911, 149);
            this._txtDescription.TabIndex = 35;

            // _grpAlarms
            this._grpAlarms.Controls.Add(this._alarmControl);
            this._grpAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpAlarms.Location = new System.Drawing.Point(13, 160);
            this._grpAlarms.Name = "_grpAlarms";
            this._grpAlarms.Size = new System.Drawing.Size(592, 450);
            this._grpAlarms.TabIndex = 34;
            this._grpAlarms.Text = "ALARMS";

            // _alarmControl
            this._alarmControl.AutoSize = true;
            this._alarmControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._alarmControl.Location = new System.Drawing.Point(2, 20);
            this._alarmControl.Margin = new System.Windows.Forms.Padding(0);
            this._alarmControl.MinimumSize = new System.Drawing.Size(0, 200);
            this._alarmControl.Name = "_alarmControl";
            this._alarmControl.Size = new System.Drawing.Size(588, 428);
            this._alarmControl.TabIndex = 2;

            // _grpFullDisplayMode
            this._grpFullDisplayMode.Controls.Add(this._tableFullDisplay);
            this._grpFullDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpFullDisplayMode.Location = new System.Drawing.Point(13, 82);
            this._grpFullDisplayMode.Name = "_grpFullDisplayMode";
            this._grpFullDisplayMode.Size = new System.Drawing.Size(592, 72);
            this._grpFullDisplayMode.TabIndex = 33;
            this._grpFullDisplayMode.Text = "FULL_DISPLAY_MODE";

            // _tableFullDisplay
            this._tableFullDisplay.ColumnCount = 3;
            this._tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableFullDisplay.Controls.Add(this._tableFullDisplayRight, 0, 0);
            this._tableFullDisplay.Controls.Add(this._tableFullDisplayLeft, 2, 0);
            this._tableFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableFullDisplay.Location = new System.Drawing.Point(2, 20);
            this._tableFullDisplay.Margin = new System.Windows.Forms.Padding(0);
            this._tableFullDisplay.Name = "_tableFullDisplay";
            this._tableFullDisplay.RowCount = 1;
            this._tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._tableFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._tableFullDisplay.Size = new System.Drawing.Size(588, 50);
            this._tableFullDisplay.TabIndex = 0;

            // _tableFullDisplayRight
            this._tableFullDisplayRight.ColumnCount = 2;
            this._tableFullDisplayRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableFullDisplayRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableFullDisplayRight.Controls.Add(this._ckbUseCustomFullDisplayRange, 1, 0);
            this._tableFullDisplayRight.Controls.Add(this._pvxFullDisplayMin, 1, 1);
            this._tableFullDisplayRight.Controls.Add(this._lblUseCustomFullDisplayRange, 0, 0);
            this._tableFullDisplayRight.Controls.Add(this._lblFullDisplayMin, 0, 1);
            this._tableFullDisplayRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableFullDisplayRight.Location = new System.Drawing.Point(0, 0);
            this._tableFullDisplayRight.Margin = new System.Windows.Forms.Padding(0);
            this._tableFullDisplayRight.Name = "_tableFullDisplayRight";
            this._tableFullDisplayRight.RowCount = 2;
            this._tableFullDisplayRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableFullDisplayRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableFullDisplayRight.Size = new System.Drawing.Size(443, 50);
            this._tableFullDisplayRight.TabIndex = 1;

            // _ckbUseCustomFullDisplayRange
            this._ckbUseCustomFullDisplayRange.BindingPropertyName = null;
            this._ckbUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ckbUseCustomFullDisplayRange.Location = new System.Drawing.Point(101, 3);
            this._ckbUseCustomFullDisplayRange.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this._ckbUseCustomFullDisplayRange.Name = "_ckbUseCustomFullDisplayRange";
            this._ckbUseCustomFullDisplayRange.Size = new System.Drawing.Size(180, 20);
            this._ckbUseCustomFullDisplayRange.TabIndex = 0;

            // _lblUseCustomFullDisplayRange
            this._lblUseCustomFullDisplayRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this._lblUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblUseCustomFullDisplayRange.Location = new System.Drawing.Point(3, 3);
            this._lblUseCustomFullDisplayRange.Name = "_lblUseCustomFullDisplayRange";
            this._lblUseCustomFullDisplayRange.Size = new System.Drawing.Size(95, 18);
            this._lblUseCustomFullDisplayRange.TabIndex = 1;
            this._lblUseCustomFullDisplayRange.Text = "USE_CUSTOM_RANGE";

            // _lblFullDisplayMin
            this._lblFullDisplayMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this._lblFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFullDisplayMin.Location = new System.Drawing.Point(3, 27);
            this._lblFullDisplayMin.Name = "_lblFullDisplayMin";
            this._lblFullDisplayMin.Size = new System.Drawing.Size(95, 20);
            this._lblFullDisplayMin.TabIndex = 1;
            this._lblFullDisplayMin.Text = "FULL_DISPLAY_MIN";

            // _tableFullDisplayLeft
            this._tableFullDisplayLeft.ColumnCount = 2;
            this._tableFullDisplayLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableFullDisplayLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableFullDisplayLeft.Controls.Add(this._pvxFullDisplayMax, 1, 1);
            this._tableFullDisplayLeft.Controls.Add(this._lblFullDisplayMax, 0, 1);
            this._tableFullDisplayLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableFullDisplayLeft.Location = new System.Drawing.Point(304, 0);
            this._tableFullDisplayLeft.Margin = new System.Windows.Forms.Padding(0);
            this._tableFullDisplayLeft.Name = "_tableFullDisplayLeft";
            this._tableFullDisplayLeft.RowCount = 2;
            this._tableFullDisplayLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableFullDisplayLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableFullDisplayLeft.Size = new System.Drawing.Size(284, 50);
            this._tableFullDisplayLeft.TabIndex = 0;

            // _pvxFullDisplayMax
            this._pvxFullDisplayMax.AllowScientificNotationDisplay = Winform.Controls.ScientificNotationOption.Default;
            this._pvxFullDisplayMax.BindingPropertyName = null;
            this._pvxFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pvxFullDisplayMax.Enabled = false;
            this._pvxFullDisplayMax.HideAngleConventionPart = false;
            this._pvxFullDisplayMax.Location = new System.Drawing.Point(85, 26);
            this._pvxFullDisplayMax.Margin = new System.Windows.Forms.Padding(2);
            this._pvxFullDisplayMax.Name = "_pvxFullDisplayMax";
            this._pvxFullDisplayMax.PhysicalQuantity = null;
            this._pvxFullDisplayMax.Size = new System.Drawing.Size(197, 20);
            this._pvxFullDisplayMax.TabIndex = 0;
            this._pvxFullDisplayMax.TabStop = false;
            this._pvxFullDisplayMax.UseDefaultLookAndFeel = true;

            // _lblFullDisplayMax
            this._lblFullDisplayMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this._lblFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFullDisplayMax.Location = new System.Drawing.Point(3, 27);
            this._lblFullDisplayMax.Name = "_lblFullDisplayMax";
            this._lblFullDisplayMax.Size = new System.Drawing.Size(77, 20);
            this._lblFullDisplayMax.TabIndex = 1;
            this._lblFullDisplayMax.Text = "FULL_DISPLAY_MAX";

            // _grpExtraction
            this._grpExtraction.AutoSize = true;
            this._grpExtraction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._grpExtraction.Controls.Add(this._tlpExtraction);
            this._grpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpExtraction.Location = new System.Drawing.Point(13, 13);
            this._grpExtraction.Name = "_grpExtraction";
            this._grpExtraction.Size = new System.Drawing.Size(592, 63);
            this._grpExtraction.TabIndex = 3;
            this._grpExtraction.TabStop = false;
            this._grpExtraction.Text = "EXTRACTION";

            // _tlpExtraction
            this._tlpExtraction.AutoSize = true;
            this._tlpExtraction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tlpExtraction.ColumnCount = 3;
            this._tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpExtraction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tlpExtraction.Controls.Add(this._tlpRight, 2, 0);
            this._tlpExtraction.Controls.Add(this._tlpLeft, 0, 0);
            this._tlpExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpExtraction.Location = new System.Drawing.Point(3, 16);
            this._tlpExtraction.Name = "_tlpExtraction";
            this._tlpExtraction.Padding = new System.Windows.Forms.Padding(10);
            this._tlpExtraction.RowCount = 2;
            this._tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpExtraction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpExtraction.Size = new System.Drawing.Size(586, 44);
            this._tlpExtraction.TabIndex = 1;

            // _tlpRight
            this._tlpRight.AutoSize = true;
            this._tlpRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tlpRight.ColumnCount = 2;
            this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpRight.Controls.Add(this._edbState, 1, 0);
            this._tlpRight.Controls.Add(this._lblState, 0, 0);
            this._tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpRight.Location = new System.Drawing.Point(303, 10);
            this._tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this._tlpRight.Name = "_tlpRight";
            this._tlpRight.RowCount = 2;
            this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpRight.Size = new System.Drawing.Size(273, 24);
            this._tlpRight.TabIndex = 23;

            // _edbState
            this._edbState.BindingPropertyName = null;
            this._edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._edbState.EditValue = false;
            this._edbState.Location = new System.Drawing.Point(93, 3);
            this._edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._edbState.Name = "_edbState";
            this._edbState.SelectedValue = false;
            this._edbState.Size = new System.Drawing.Size(177, 20);
            this._edbState.TabIndex = 22;

            // _lblState
            this._lblState.AutoSize = true;
            this._lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblState.Location = new System.Drawing.Point(3, 0);
            this._lblState.Name = "_lblState";
            this._lblState.Size = new System.Drawing.Size(85, 24);
            this._lblState.TabIndex = 14;
            this._lblState.Text = "STATE";
            this._lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _tlpLeft
            this._tlpLeft.AutoSize = true;
            this._tlpLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tlpLeft.ColumnCount = 2;
            this._tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpLeft.Controls.Add(this._lblName, 0, 0);
            this._tlpLeft.Controls.Add(this._txtName, 1, 0);
            this._tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlpLeft.Location = new System.Drawing.Point(10, 10);
            this._tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this._tlpLeft.Name = "_tlpLeft";
            this._tlpLeft.RowCount = 2;
            this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlpLeft.Size = new System.Drawing.Size(273, 24);
            this._tlpLeft.TabIndex = 24;

            // _lblName
            this._lblName.AutoSize = true;
            this._lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblName.Location = new System.Drawing.Point(3, 0);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(38, 24);
            this._lblName.TabIndex = 0;
            this._lblName.Text = "NAME";
            this._lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _txtName
            this._txtName.BindingPropertyName = null;
            this._txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtName.Location = new System.Drawing.Point(46, 3);
            this._txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._txtName.Name = "_txtName";
            this._txtName.Size = new System.Drawing.Size(224, 20);
            this._txtName.TabIndex = 1;

            // DmsXtranCrestFactorDataEntityPane
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tlpMainLayout);
            this.Name = "DmsXtranCrestFactorDataEntityPane";
            this.Size = new System.Drawing.Size(618, 800);
            this._pvbBandStop.Properties.EndInit();
            this._pvbMainFrequency.Properties.EndInit();
            this._pvxFullDisplayMin.Properties.EndInit();
            this._tlpMainLayout.ResumeLayout(false);
            this._tlpMainLayout.PerformLayout();
            this._txtDescription.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._grpAlarms)).EndInit();
            this._grpAlarms.ResumeLayout(false);
            this._grpAlarms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grpFullDisplayMode)).EndInit();
            this._grpFullDisplayMode.ResumeLayout(false);
            this._tableFullDisplay.ResumeLayout(false);
            this._tableFullDisplayRight.ResumeLayout(false);
            this._tableFullDisplayRight.PerformLayout();
            this._ckbUseCustomFullDisplayRange.Properties.EndInit();
            this._tableFullDisplayLeft.ResumeLayout(false);
            this._tableFullDisplayLeft.PerformLayout();
            this._pvxFullDisplayMax.Properties.EndInit();
            this._grpExtraction.ResumeLayout(false);
            this._grpExtraction.PerformLayout();
            this._tlpExtraction.ResumeLayout(false);
            this._tlpExtraction.PerformLayout();
            this._tlpRight.ResumeLayout(false);
            this._tlpRight.PerformLayout();
            this._edbState.Properties.EndInit();
            this._tlpLeft.ResumeLayout(false);
            this._tlpLeft.PerformLayout();
            this._txtName.Properties.EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
