namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class OfflineDataStoragePane : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary>
        /// The components container
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraTab.XtraTabControl m_tabControl;
        private DevExpress.XtraTab.XtraTabPage m_tabPageGeneral;
        private DevExpress.XtraTab.XtraTabPage m_tabPageDataSelection;
        private DevExpress.XtraTab.XtraTabPage m_tabPageDataReduction;
        private DevExpress.XtraTab.XtraTabPage m_tabPageOutputFileFlagging;
        private ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageDataSelectionControl m_offlineDataStorageDataSelectionControl;
        private ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageDataReductionControl m_offlineDataStorageDataReductionControl;
        private ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageDataFlaggingControl m_offlineDataStorageDataFlaggingControl;
        private ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageGeneralControl m_offlineDataStorageGeneralControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineDataStoragePane"/> class.
        /// </summary>
        public OfflineDataStoragePane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers the controls.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.TextBoxName, "nameTextBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.EnabledDisabledBoxState, "enabledCheckBox", Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Any, Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Master);
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.DurationBoxTotalDataSpan, "dataSpanDurationHorizontalBar");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.DurationBoxDataFileTimeSpan, "fileDurationDurationHorizontalBar");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.FolderBrowserButtonEdit, "pathFolderBrowserButtonEdit");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.TextBoxFilename, "fileNamesTextBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxDefaultLocation, "defaultPathCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxDefaultFileName, "defaultFileNameCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxUseTwoByteFormat, "useTwoByteFormatCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxCompressOutputFiles, "compressOutputFilesCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxCustomCompressionCommand, "enableCustomCompressionCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.TextBoxCustomCompressionCommand, "customCompressionTextBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxCreateLogReportFile, "createLogReportFileCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageGeneralControl.CheckBoxCreateSummaryFile, "createSummaryFileCheckBox");
            ControlsManager.RegisterControl(m_offlineDataStorageDataSelectionControl, "dataSelectionControl");
            ControlsManager.RegisterControl(m_offlineDataStorageDataReductionControl, "dataReductionControl");
            ControlsManager.RegisterControl(m_offlineDataStorageDataFlaggingControl, "dataFlaggingControl");
        }

        /// <summary>
        /// Binds the parameters.
        /// </summary>
        protected override void BindParameters()
        {
            var offlineDataStorage = GetObject<Lantaria.Common.Configuration.DataStorage.DataManagement.OfflineDataStorage>();
            m_offlineDataStorageDataSelectionControl.SetRootNode(offlineDataStorage.Root);
            m_offlineDataStorageDataFlaggingControl.SetRootNode(offlineDataStorage.Root);
            base.BindParameters();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>  
        private void InitializeComponent()
        {
            var m_dataReducationOptions = new ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataReductionOptions();
            Lantaria.Common.Configuration.DataStorage.DataManagement.IDataFlaggingOptions m_dataFlaggingOptions = new Lantaria.Common.Configuration.DataStorage.DataManagement.OldDataFlaggingOptions();
            this.m_tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.m_tabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.m_offlineDataStorageGeneralControl = new ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageGeneralControl();
            this.m_tabPageDataSelection = new DevExpress.XtraTab.XtraTabPage();
            this.m_offlineDataStorageDataSelectionControl = new ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageDataSelectionControl();
            this.m_tabPageDataReduction = new DevExpress.XtraTab.XtraTabPage();
            this.m_offlineDataStorageDataReductionControl = new ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageDataReductionControl();
            this.m_tabPageOutputFileFlagging = new DevExpress.XtraTab.XtraTabPage();
            this.m_offlineDataStorageDataFlaggingControl = new ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls.OfflineDataStorageDataFlaggingControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).BeginInit();
            this.m_tabControl.SuspendLayout();
            this.m_tabPageGeneral.SuspendLayout();
            this.m_tabPageDataSelection.SuspendLayout();
            this.m_tabPageDataReduction.SuspendLayout();
            this.m_tabPageOutputFileFlagging.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedTabPage = this.m_tabPageGeneral;
            this.m_tabControl.Size = new System.Drawing.Size(587, 635);
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tabPageGeneral,
            this.m_tabPageDataSelection,
            this.m_tabPageDataReduction,
            this.m_tabPageOutputFileFlagging});
            // 
            // m_tabPageGeneral
            // 
            this.m_tabPageGeneral.Controls.Add(this.m_offlineDataStorageGeneralControl);
            this.m_tabPageGeneral.Name = "m_tabPageGeneral";
            this.m_tabPageGeneral.Padding = new System.Windows.Forms.Padding(10);
            this.m_tabPageGeneral.Size = new System.Drawing.Size(581, 607);
            this.m_tabPageGeneral.Text = "General";
            // 
            // m_offlineDataStorageGeneralControl
            // 
            this.m_offlineDataStorageGeneralControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_offlineDataStorageGeneralControl.Location = new System.Drawing.Point(10, 10);
            this.m_offlineDataStorageGeneralControl.Name = "m_offlineDataStorageGeneralControl";
            this.m_offlineDataStorageGeneralControl.Size = new System.Drawing.Size(561, 587);
            this.m_offlineDataStorageGeneralControl.TabIndex = 0;
            // 
            // m_tabPageDataSelection
            // 
            this.m_tabPageDataSelection.Controls.Add(this.m_offlineDataStorageDataSelectionControl);
            this.m_tabPageDataSelection.Name = "m_tabPageDataSelection";
            this.m_tabPageDataSelection.Padding = new System.Windows.Forms.Padding(10);
            this.m_tabPageDataSelection.Size = new System.Drawing.Size(581, 376);
            this.m_tabPageDataSelection.Text = "Data Selection";
            // 
            // m_offlineDataStorageDataSelectionControl
            // 
            this.m_offlineDataStorageDataSelectionControl.AlarmsAndEventsSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_offlineDataStorageDataSelectionControl.BindingPropertyName = null;
            this.m_offlineDataStorageDataSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_offlineDataStorageDataSelectionControl.Location = new System.Drawing.Point(10, 10);
            this.m_offlineDataStorageDataSelectionControl.Name = "m_offlineDataStorageDataSelectionControl";
            this.m_offlineDataStorageDataSelectionControl.OnlySelectedDataEntities = false;
            this.m_offlineDataStorageDataSelectionControl.OrbitsSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_offlineDataStorageDataSelectionControl.Size = new System.Drawing.Size(561, 356);
            this.m_offlineDataStorageDataSelectionControl.SpectraSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_offlineDataStorageDataSelectionControl.TabIndex = 0;
            this.m_offlineDataStorageDataSelectionControl.VariablesSelected = System.Windows.Forms.CheckState.Unchecked;
            this.m_offlineDataStorageDataSelectionControl.WaveformsSelected = System.Windows.Forms.CheckState.Unchecked;
            // 
            // m_tabPageDataReduction
            // 
            this.m_tabPageDataReduction.Controls.Add(this.m_offlineDataStorageDataReductionControl);
            this.m_tabPageDataReduction.Name = "m_tabPageDataReduction";
            this.m_tabPageDataReduction.Padding = new System.Windows.Forms.Padding(10);
            this.m_tabPageDataReduction.Size = new System.Drawing.Size(581, 376);
            this.m_tabPageDataReduction.Text = "Data Reduction";
            // 
            // m_offlineDataStorageDataReductionControl
            // 
            this.m_offlineDataStorageDataReductionControl.BindingPropertyName = null;
            m_dataReducationOptions.ReduceData = false;
            this.m_offlineDataStorageDataReductionControl.DataReductionOptions = m_dataReducationOptions;
            this.m_offlineDataStorageDataReductionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_offlineDataStorageDataReductionControl.Location = new System.Drawing.Point(10, 10);
            this.m_offlineDataStorageDataReductionControl.Name = "m_offlineDataStorageDataReductionControl";
            this.m_offlineDataStorageDataReductionControl.Size = new System.Drawing.Size(561, 356);
            this.m_offlineDataStorageDataReductionControl.TabIndex = 0;
            // 
            // m_tabPageOutputFileFlagging
            // 
            this.m_tabPageOutputFileFlagging.Controls.Add(this.m_offlineDataStorageDataFlaggingControl);
            this.m_tabPageOutputFileFlagging.Name = "m_tabPageOutputFileFlagging";
            this.m_tabPageOutputFileFlagging.Padding = new System.Windows.Forms.Padding(10);
            this.m_tabPageOutputFileFlagging.Size = new System.Drawing.Size(581, 376);
            this.m_tabPageOutputFileFlagging.Text = "Data Flagging";
            // 
            // m_offlineDataStorageDataFlaggingControl
            // 
            this.m_offlineDataStorageDataFlaggingControl.BindingPropertyName = null;
            m_dataFlaggingOptions.ShouldFlag = false;
            this.m_offlineDataStorageDataFlaggingControl.DataFlaggingOptions = m_dataFlaggingOptions;
            this.m_offlineDataStorageDataFlaggingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_offlineDataStorageDataFlaggingControl.Location = new System.Drawing.Point(10, 10);
            this.m_offlineDataStorageDataFlaggingControl.Name = "m_offlineDataStorageDataFlaggingControl";
            this.m_offlineDataStorageDataFlaggingControl.Size = new System.Drawing.Size(561, 356);
            this.m_offlineDataStorageDataFlaggingControl.TabIndex = 0;
            // 
            // OfflineDataStoragePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tabControl);
            this.Name = "OfflineDataStoragePane";
            this.Size = new System.Drawing.Size(587, 635);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).EndInit();
            this.m_tabControl.ResumeLayout(false);
            this.m_tabPageGeneral.ResumeLayout(false);
            this.m_tabPageDataSelection.ResumeLayout(false);
            this.m_tabPageDataReduction.ResumeLayout(false);
            this.m_tabPageOutputFileFlagging.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
