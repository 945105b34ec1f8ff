using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    [System.ComponentModel.ToolboxItem(false)]
    public class DemodulationExtractionPane : Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        private const int DEFAULT_MIN_WIDTH = 804;

        private System.Windows.Forms.TableLayoutPanel _tlpMain;
        private Nevron.UI.WinForm.Controls.NGroupBox _grpExtraction;
        private System.Windows.Forms.TableLayoutPanel _tlpExtraction;
        private Lantaria.Controls.LantariaComboBox _cbxRectifier;
        private System.Windows.Forms.Label _lblState;
        private System.Windows.Forms.Label _lblSideBands;
        private System.Windows.Forms.Label _lblHarmonics;
        private System.Windows.Forms.Label _lblSideBandsAt;
        private System.Windows.Forms.Label _lblName;
        private Lantaria.Controls.LantariaTextBox _txtName;
        private Configurator.Xmc.Controls.XmcSamplingSettingsRemainder _samplingSettings;
        private Lantaria.Controls.LantariaEnabledDisabledBox _edbState;
        private Lantaria.Controls.BindingWatcher _rectifierWatcher;
        private System.Windows.Forms.TableLayoutPanel _tlpRight;
        private System.Windows.Forms.TableLayoutPanel _tlpLeft;
        private System.Windows.Forms.Label _lblRectifier;
        private System.Windows.Forms.Label _lblMainFrequency;
        private System.Windows.Forms.TableLayoutPanel _tlpSideBandsAt;
        private Lantaria.Controls.LantariaComboBox _cbxSideBandsAtUnit;
        private Lantaria.Controls.LantariaNumericTextBox _txtSideBandsAt;
        private Lantaria.Controls.LantariaNumericTextBox _txtSideBands;
        private Lantaria.Controls.LantariaNumericTextBox _txtHarmonics;
        private System.Windows.Forms.TableLayoutPanel _tlpMainFrequency;
        private Lantaria.Controls.LantariaComboBox _cbxMainFrequencyUnit;
        private Lantaria.Controls.LantariaNumericTextBox _txtMainFrequency;
        private Configurator.Xmc.Controls.XmcFullDisplayRangeControl _fullDisplayRangeControl;
        private Nevron.UI.WinForm.Controls.NGroupBox _grpAlarms;
        private Configurator.Common.Controls.Alarms.AlarmsSetupControl _alarmControl;

        public int MinWidth { get; set; }

        public DemodulationExtractionPane()
        {
            MinWidth = DEFAULT_MIN_WIDTH;
            InitializeComponent();
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            _alarmControl.ApplyAccessRights();
        }
        /// <summary>
        /// Mettre des parametres dans le fenetre
        /// </summary>
        protected override void BindParameters()
        {
            PopulateCbxRectifier();

            PopulateCbxUnit(_cbxMainFrequencyUnit);
            PopulateCbxUnit(_cbxSideBandsAtUnit);

            base.BindParameters();

            var demodulationExtractionScalarDataEntity = GetObject<Lantaria.Demodulation.Configuration.DemodulationExtractionScalarDataEntity>();

            Lantaria.Controls.Binding.Binder.Bind(demodulationExtractionScalarDataEntity, StringTable.Get(33964), _rectifierWatcher, true);

            _fullDisplayRangeControl.Bind(demodulationExtractionScalarDataEntity);
            _alarmControl.BindAlarms(demodulationExtractionScalarDataEntity);
        }
        /// <summary>
        /// Enlever les parametres de la fenetre
        /// </summary>
        protected override void UnbindParameters()
        {
            var demodulationExtractionScalarDataEntity = GetObject<Lantaria.Demodulation.Configuration.DemodulationExtractionScalarDataEntity>();

            Lantaria.Controls.Binding.Binder.Unbind(demodulationExtractionScalarDataEntity, StringTable.Get(33863), _rectifierWatcher);


            _fullDisplayRangeControl.Unbind();
            _alarmControl.UnbindAlarms(demodulationExtractionScalarDataEntity);

            base.UnbindParameters();

            _cbxRectifier.ListBoxItems.Clear();
            _cbxMainFrequencyUnit.ListBoxItems.Clear();
            _cbxSideBandsAtUnit.ListBoxItems.Clear();
        }

        protected override void RegisterControls()
        {
            var type = typeof(Lantaria.Demodulation.Configuration.DemodulationExtractionScalarDataEntity);
            ControlsManager.RegisterControl(_txtName, StringTable.Get(33900), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });
            ControlsManager.RegisterControl(_edbState, StringTable.Get(33895), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer, Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Any });
            ControlsManager.RegisterControl(_cbxRectifier, StringTable.Get(33820), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });

            ControlsManager.RegisterControl(_txtMainFrequency, StringTable.Get(33849), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });
            ControlsManager.RegisterControl(_cbxMainFrequencyUnit, StringTable.Get(35804), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });

            ControlsManager.RegisterControl(_txtSideBandsAt, StringTable.Get(35824), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });
            ControlsManager.RegisterControl(_cbxSideBandsAtUnit, StringTable.Get(35752), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });

            ControlsManager.RegisterControl(_txtHarmonics, StringTable.Get(35662), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });
            ControlsManager.RegisterControl(_txtSideBands, StringTable.Get(35691), type, Configurator.Common.ControlsManagement.BindingType.ReadOnly, new[] { Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer });

            _fullDisplayRangeControl.RegisterControls(ControlsManager);
            _alarmControl.RegisterControls(ControlsManager);
        }

        private static void PopulateCbxUnit(Lantaria.Controls.LantariaComboBox comboBox)
        {
            comboBox.ListBoxItems.Clear();
            foreach (Unit unit in ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.SupportedFrequencyUnit)
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem { Text = unit.Symbol, Tag = unit };
                comboBox.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxRectifier()
        {
            var device = GetObject<Lantaria.Demodulation.Configuration.DemodulationExtractionScalarDataEntity>().FindClosestParentOfType<Lantaria.Configuration.Xmc.XmcCard>(Lantaria.Common.Configuration.ConfigurationView.Hardware);
            foreach (Rectifier rectifier in ch.AlraBex.Lantaria.Common.Configuration.Measurements.FrequencyDomainMeasurementQualifiersProvider.GetProvider(device).GetHarmonicsRectifiers().Rectifiers)
            {
                var item2 = new Nevron.UI.WinForm.Controls.NListBoxItem { Text = rectifier.Name, Tag = rectifier };
                _cbxRectifier.ListBoxItems.Add(item2);
            }
        }
        private void OnRectifierChanged(Lantaria.Controls.Binding.IBindable sender, Lantaria.Controls.Binding.BindableValueChangedArgs args)
        {
            var dee = GetObject<Lantaria.Demodulation.Configuration.DemodulationExtractionScalarDataEntity>();
            if (dee != null)
                 Lantaria.Controls.Binding.Binder.Pulse(dee, StringTable.Get(35437));
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DemodulationExtractionPane));
            _tlpMain = new System.Windows.Forms.TableLayoutPanel();
            _grpAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
            _alarmControl = new Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            _fullDisplayRangeControl = new Configurator.Xmc.Controls.XmcFullDisplayRangeControl();
            _grpExtraction = new Nevron.UI.WinForm.Controls.NGroupBox();
            _tlpExtraction = new System.Windows.Forms.TableLayoutPanel();
            _tlpRight = new System.Windows.Forms.TableLayoutPanel();
            _txtSideBands = new Lantaria.Controls.LantariaNumericTextBox();
            _txtHarmonics = new Lantaria.Controls.LantariaNumericTextBox();
            _edbState = new Lantaria.Controls.LantariaEnabledDisabledBox();
            _lblState = new System.Windows.Forms.Label();
            _lblSideBands = new System.Windows.Forms.Label();
            _lblHarmonics = new System.Windows.Forms.Label();
            _tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            _tlpMainFrequency = new System.Windows.Forms.TableLayoutPanel();
            _cbxMainFrequencyUnit = new Lantaria.Controls.LantariaComboBox();
            _txtMainFrequency = new Lantaria.Controls.LantariaNumericTextBox();
            _lblName = new System.Windows.Forms.Label();
            _txtName = new Lantaria.Controls.LantariaTextBox();
            _lblMainFrequency = new System.Windows.Forms.Label();
            _lblSideBandsAt = new System.Windows.Forms.Label();
            _tlpSideBandsAt = new System.Windows.Forms.TableLayoutPanel();
            _cbxSideBandsAtUnit = new Lantaria.Controls.LantariaComboBox();
            _txtSideBandsAt = new Lantaria.Controls.LantariaNumericTextBox();
            _lblRectifier = new System.Windows.Forms.Label();
            _cbxRectifier = new Lantaria.Controls.LantariaComboBox();
            _rectifierWatcher = new Lantaria.Controls.BindingWatcher();
            _tlpMain.SuspendLayout();
            _grpAlarms.SuspendLayout();
            _grpExtraction.SuspendLayout();
            _tlpExtraction.SuspendLayout();
            _tlpRight.SuspendLayout();
            _tlpLeft.SuspendLayout();
            _tlpMainFrequency.SuspendLayout();
            _tlpSideBandsAt.SuspendLayout();
            SuspendLayout();
            // 
            // _tlpMain
            // 
            resources.ApplyResources(_tlpMain, StringTable.Get(34859));
            _tlpMain.Controls.Add(_grpAlarms, 0, 2);
            _tlpMain.Controls.Add(_fullDisplayRangeControl, 0, 1);
            _tlpMain.Controls.Add(_grpExtraction, 0, 0);
            _tlpMain.Name = StringTable.Get(34859);
            // 
            // _grpAlarms
            // 
            _grpAlarms.Controls.Add(_alarmControl);
            resources.ApplyResources(_grpAlarms, StringTable.Get(36831));
            _grpAlarms.Name = StringTable.Get(36831);
            _grpAlarms.TabStop = false;
            // 
            // _alarmControl
            // 
            resources.ApplyResources(_alarmControl, StringTable.Get(36820));
            _alarmControl.Name = StringTable.Get(36820);
            // 
            // _fullDisplayRangeControl
            // 
            resources.ApplyResources(_fullDisplayRangeControl, StringTable.Get(36806));
            _fullDisplayRangeControl.Name = StringTable.Get(36806);
            _fullDisplayRangeControl.TabStop = false;
            // 
            // _grpExtraction
            // 
            resources.ApplyResources(_grpExtraction, StringTable.Get(36845));
            _grpExtraction.Controls.Add(_tlpExtraction);
            _grpExtraction.Name = StringTable.Get(36845);
            _grpExtraction.TabStop = false;
            // 
            // _tlpExtraction
            // 
            resources.ApplyResources(_tlpExtraction, StringTable.Get(36766));
            _tlpExtraction.Controls.Add(_tlpRight, 2, 0);
            _tlpExtraction.Controls.Add(_tlpLeft, 0, 0);
            _tlpExtraction.Name = StringTable.Get(36766);
            // 
            // _tlpRight
            // 
            resources.ApplyResources(_tlpRight, StringTable.Get(36751));
            _tlpRight.Controls.Add(_txtSideBands, 1, 2);
            _tlpRight.Controls.Add(_txtHarmonics, 1, 1);
            _tlpRight.Controls.Add(_edbState, 1, 0);
            _tlpRight.Controls.Add(_lblState, 0, 0);
            _tlpRight.Controls.Add(_lblSideBands, 0, 2);
            _tlpRight.Controls.Add(_lblHarmonics, 0, 1);
            _tlpRight.Name = StringTable.Get(36751);
            // 
            // _txtSideBands
            // 
            _txtSideBands.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(_txtSideBands, StringTable.Get(36741));
            _txtSideBands.FieldReadOnly = false;
            _txtSideBands.InformationMessage = "";
            _txtSideBands.IsForwardNavigation = false;
            _txtSideBands.Max = 2147483647D;
            _txtSideBands.Min = -2147483648D;
            _txtSideBands.Name = StringTable.Get(36741);
            _txtSideBands.NavigationName = null;
            _txtSideBands.NumericType = Lantaria.Controls.NumericType.Int32;
            _txtSideBands.ReadOnly = false;
            _txtSideBands.ShowNavigation = false;
            _txtSideBands.UseDefaultLookAndFeel = true;
            _txtSideBands.UseSystemPasswordChar = false;
            // 
            // _txtHarmonics
            // 
            _txtHarmonics.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(_txtHarmonics, StringTable.Get(36791));
            _txtHarmonics.FieldReadOnly = false;
            _txtHarmonics.InformationMessage = "";
            _txtHarmonics.IsForwardNavigation = false;
            _txtHarmonics.Max = 2147483647D;
            _txtHarmonics.Min = -2147483648D;
            _txtHarmonics.Name = StringTable.Get(36791);
            _txtHarmonics.NavigationName = null;
            _txtHarmonics.NumericType = Lantaria.Controls.NumericType.Int32;
            _txtHarmonics.ReadOnly = false;
            _txtHarmonics.ShowNavigation = false;
            _txtHarmonics.UseDefaultLookAndFeel = true;
            _txtHarmonics.UseSystemPasswordChar = false;
            // 
            // _edbState
            // 
            resources.ApplyResources(_edbState, StringTable.Get(36769));
            _edbState.Name = StringTable.Get(36769);
            _edbState.Value = false;
            // 
            // _lblState
            // 
            resources.ApplyResources(_lblState, StringTable.Get(36703));
            _lblState.Name = StringTable.Get(36703);
            // 
            // _lblSideBands
            // 
            resources.ApplyResources(_lblSideBands, StringTable.Get(36693));
            _lblSideBands.Name = StringTable.Get(36693);
            // 
            // _lblHarmonics
            // 
            resources.ApplyResources(_lblHarmonics, StringTable.Get(36679));
            _lblHarmonics.Name = StringTable.Get(36679);
            // 
            // _tlpLeft
            // 
            resources.ApplyResources(_tlpLeft, StringTable.Get(36721));
            _tlpLeft.Controls.Add(_tlpMainFrequency, 1, 1);
            _tlpLeft.Controls.Add(_lblName, 0, 0);
            _tlpLeft.Controls.Add(_txtName, 1, 0);
            _tlpLeft.Controls.Add(_lblMainFrequency, 0, 1);
            _tlpLeft.Controls.Add(_lblSideBandsAt, 0, 2);
            _tlpLeft.Controls.Add(_tlpSideBandsAt, 1, 2);
            _tlpLeft.Controls.Add(_lblRectifier, 0, 3);
            _tlpLeft.Controls.Add(_cbxRectifier, 1, 3);
            _tlpLeft.Name = StringTable.Get(36721);
            // 
            // _tlpMainFrequency
            // 
            _tlpMainFrequency.Controls.Add(_cbxMainFrequencyUnit, 1, 0);
            _tlpMainFrequency.Controls.Add(_txtMainFrequency, 0, 0);
            resources.ApplyResources(_tlpMainFrequency, StringTable.Get(36712));
            _tlpMainFrequency.Name = StringTable.Get(36712);
            // 
            // _cbxMainFrequencyUnit
            // 
            resources.ApplyResources(_cbxMainFrequencyUnit, StringTable.Get(36638));
            _cbxMainFrequencyUnit.DropDownWidth = 0;
            _cbxMainFrequencyUnit.Editable = false;
            _cbxMainFrequencyUnit.FieldReadOnly = false;
            _cbxMainFrequencyUnit.ImageList = null;
            _cbxMainFrequencyUnit.Name = StringTable.Get(36638);
            _cbxMainFrequencyUnit.SelectedIndex = -1;
            _cbxMainFrequencyUnit.SelectedItem = null;
            _cbxMainFrequencyUnit.SelectedValue = null;
            _cbxMainFrequencyUnit.Sorted = false;
            _cbxMainFrequencyUnit.UseAutoDropDownWidth = true;
            _cbxMainFrequencyUnit.UseAutoFill = false;
            // 
            // _txtMainFrequency
            // 
            _txtMainFrequency.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.Default;
            resources.ApplyResources(_txtMainFrequency, StringTable.Get(36608));
            _txtMainFrequency.FieldReadOnly = false;
            _txtMainFrequency.InformationMessage = "";
            _txtMainFrequency.IsForwardNavigation = false;
            _txtMainFrequency.Max = 2147483647D;
            _txtMainFrequency.Min = -2147483648D;
            _txtMainFrequency.Name = StringTable.Get(36608);
            _txtMainFrequency.NavigationName = null;
            _txtMainFrequency.NumericType = Lantaria.Controls.NumericType.Double;
            _txtMainFrequency.ReadOnly = false;
            _txtMainFrequency.ShowNavigation = false;
            _txtMainFrequency.UseDefaultLookAndFeel = false;
            _txtMainFrequency.UseSystemPasswordChar = false;
            // 
            // _lblName
            // 
            resources.ApplyResources(_lblName, StringTable.Get(36662));
            _lblName.Name = StringTable.Get(36662);
            // 
            // _txtName
            // 
            resources.ApplyResources(_txtName, StringTable.Get(36653));
            _txtName.FieldReadOnly = false;
            _txtName.InformationMessage = "";
            _txtName.IsForwardNavigation = false;
            _txtName.Name = StringTable.Get(36653);
            _txtName.NavigationName = null;
            _txtName.ReadOnly = false;
            _txtName.ShowNavigation = false;
            _txtName.UseDefaultLookAndFeel = true;
            _txtName.UseSystemPasswordChar = false;
            // 
            // _lblMainFrequency
            // 
            resources.ApplyResources(_lblMainFrequency, StringTable.Get(36644));
            _lblMainFrequency.Name = StringTable.Get(36644);
            // 
            // _lblSideBandsAt
            // 
            resources.ApplyResources(_lblSideBandsAt, StringTable.Get(36554));
            _lblSideBandsAt.Name = StringTable.Get(36554);
            // 
            // _tlpSideBandsAt
            // 
            _tlpSideBandsAt.Controls.Add(_cbxSideBandsAtUnit, 1, 0);
            _tlpSideBandsAt.Controls.Add(_txtSideBandsAt, 0, 0);
            resources.ApplyResources(_tlpSideBandsAt, StringTable.Get(36602));
            _tlpSideBandsAt.Name = StringTable.Get(36602);
            // 
            // _cbxSideBandsAtUnit
            // 
            resources.ApplyResources(_cbxSideBandsAtUnit, StringTable.Get(36586));
            _cbxSideBandsAtUnit.DropDownWidth = 0;
            _cbxSideBandsAtUnit.Editable = false;
            _cbxSideBandsAtUnit.FieldReadOnly = false;
            _cbxSideBandsAtUnit.ImageList = null;
            _cbxSideBandsAtUnit.Name = StringTable.Get(36586);
            _cbxSideBandsAtUnit.SelectedIndex = -1;
            _cbxSideBandsAtUnit.SelectedItem = null;
            _cbxSideBandsAtUnit.SelectedValue = null;
            _cbxSideBandsAtUnit.Sorted = false;
            _cbxSideBandsAtUnit.UseAutoDropDownWidth = true;
            _cbxSideBandsAtUnit.UseAutoFill = false;
            // 
            // _txtSideBandsAt
            // 
            _txtSideBandsAt.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.Default;
            resources.ApplyResources(_txtSideBandsAt, StringTable.Get(36510));
            _txtSideBandsAt.FieldReadOnly = false;
            _txtSideBandsAt.InformationMessage = "";
            _txtSideBandsAt.IsForwardNavigation = false;
            _txtSideBandsAt.Max = 2147483647D;
            _txtSideBandsAt.Min = -2147483648D;
            _txtSideBandsAt.Name = StringTable.Get(36510);
            _txtSideBandsAt.NavigationName = null;
            _txtSideBandsAt.NumericType = Lantaria.Controls.NumericType.Double;
            _txtSideBandsAt.ReadOnly = false;
            _txtSideBandsAt.ShowNavigation = false;
            _txtSideBandsAt.UseDefaultLookAndFeel = false;
            _txtSideBandsAt.UseSystemPasswordChar = false;
            // 
            // _lblRectifier
            // 
            resources.ApplyResources(_lblRectifier, StringTable.Get(36494));
            _lblRectifier.Name = StringTable.Get(36494);
            // 
            // _cbxRectifier
            // 
            resources.ApplyResources(_cbxRectifier, StringTable.Get(36536));
            _cbxRectifier.DropDownWidth = 0;
            _cbxRectifier.Editable = false;
            _cbxRectifier.FieldReadOnly = false;
            _cbxRectifier.ImageList = null;
            _cbxRectifier.Name = StringTable.Get(36536);
            _cbxRectifier.SelectedIndex = -1;
            _cbxRectifier.SelectedItem = null;
            _cbxRectifier.SelectedValue = null;
            _cbxRectifier.Sorted = true;
            _cbxRectifier.UseAutoDropDownWidth = true;
            _cbxRectifier.UseAutoFill = true;
            // 
            // _rectifierWatcher
            // 
            _rectifierWatcher.ValueChanged += new Lantaria.Controls.Binding.BindableValueChangedHandler(OnRectifierChanged);
            // 
            // DemodulationExtractionPane
            // 
            resources.ApplyResources(this, StringTable.Get(36522));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_tlpMain);
            Name = StringTable.Get(36524);
            _tlpMain.ResumeLayout(false);
            _tlpMain.PerformLayout();
            _grpAlarms.ResumeLayout(false);
            _grpExtraction.ResumeLayout(false);
            _grpExtraction.PerformLayout();
            _tlpExtraction.ResumeLayout(false);
            _tlpExtraction.PerformLayout();
            _tlpRight.ResumeLayout(false);
            _tlpRight.PerformLayout();
            _tlpLeft.ResumeLayout(false);
            _tlpLeft.PerformLayout();
            _tlpMainFrequency.ResumeLayout(false);
            _tlpSideBandsAt.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
