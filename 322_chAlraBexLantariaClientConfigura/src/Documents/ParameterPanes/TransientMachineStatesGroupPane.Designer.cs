namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    partial class TransientMachineStatesGroupPane
    {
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransientMachineStatesGroupPane));
            this.m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_lblEnabledState = new System.Windows.Forms.Label();
            this.m_lblStates = new System.Windows.Forms.Label();
            this.m_statesPanel = new System.Windows.Forms.Panel();
            this.m_colorPickEditRunDown = new Controls.MachineStateColorPickEdit();
            this.m_colorPickEditAbortedRunDown = new Controls.MachineStateColorPickEdit();
            this.m_colorPickEditRunUp = new Controls.MachineStateColorPickEdit();
            this.m_colorPickEditAbortedRunUp = new Controls.MachineStateColorPickEdit();
            this.m_labelSpeedProfile = new System.Windows.Forms.Label();
            this.m_textBoxRunDownName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_textBoxAbortedRunDownName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_textBoxAbortedRunUpName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_textBoxRunUpName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_labelLimits = new System.Windows.Forms.Label();
            this.m_lowerLimit = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_UpperLimit = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_backgroundImage = new System.Windows.Forms.PictureBox();
            this.m_measurementSelectionTreeListBox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            this.m_lantariaEnabledDisabledBoxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_procRefEnabledWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_procRefWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_groupRefWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_groupRefEnabledWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_entityRefEnabledWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_entityRefWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_stateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_pnlMain.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            this.m_statesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditRunDown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditAbortedRunDown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditRunUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditAbortedRunUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lowerLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpperLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_backgroundImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_measurementSelectionTreeListBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.UseCustomScrollBars = true;
            // 
            // m_tableMain
            // 
            resources.ApplyResources(this.m_tableMain, "m_tableMain");
            this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableMain.Controls.Add(this.m_lblEnabledState, 4, 0);
            this.m_tableMain.Controls.Add(this.m_lblStates, 0, 1);
            this.m_tableMain.Controls.Add(this.m_statesPanel, 0, 2);
            this.m_tableMain.Controls.Add(this.m_measurementSelectionTreeListBox, 1, 1);
            this.m_tableMain.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 5, 0);
            this.m_tableMain.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
            this.m_tableMain.Name = "m_tableMain";
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_lblEnabledState
            // 
            resources.ApplyResources(this.m_lblEnabledState, "m_lblEnabledState");
            this.m_lblEnabledState.Name = "m_lblEnabledState";
            // 
            // m_lblStates
            // 
            resources.ApplyResources(this.m_lblStates, "m_lblStates");
            this.m_lblStates.Name = "m_lblStates";
            // 
            // m_statesPanel
            // 
            this.m_tableMain.SetColumnSpan(this.m_statesPanel, 6);
            this.m_statesPanel.Controls.Add(this.m_colorPickEditRunDown);
            this.m_statesPanel.Controls.Add(this.m_colorPickEditAbortedRunDown);
            this.m_statesPanel.Controls.Add(this.m_colorPickEditRunUp);
            this.m_statesPanel.Controls.Add(this.m_colorPickEditAbortedRunUp);
            this.m_statesPanel.Controls.Add(this.m_labelSpeedProfile);
            this.m_statesPanel.Controls.Add(this.m_textBoxRunDownName);
            this.m_statesPanel.Controls.Add(this.m_textBoxAbortedRunDownName);
            this.m_statesPanel.Controls.Add(this.m_textBoxAbortedRunUpName);
            this.m_statesPanel.Controls.Add(this.m_textBoxRunUpName);
            this.m_statesPanel.Controls.Add(this.m_labelLimits);
            this.m_statesPanel.Controls.Add(this.m_lowerLimit);
            this.m_statesPanel.Controls.Add(this.m_UpperLimit);
            this.m_statesPanel.Controls.Add(this.m_backgroundImage);
            resources.ApplyResources(this.m_statesPanel, "m_statesPanel");
            this.m_statesPanel.Name = "m_statesPanel";
            // 
            // m_colorPickEditRunDown
            // 
            resources.ApplyResources(this.m_colorPickEditRunDown, "m_colorPickEditRunDown");
            this.m_colorPickEditRunDown.Name = "m_colorPickEditRunDown";
            this.m_colorPickEditRunDown.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_colorPickEditRunDown.Properties.Buttons")))),
            });
            // 
            // m_colorPickEditAbortedRunDown
            // 
            resources.ApplyResources(this.m_colorPickEditAbortedRunDown, "m_colorPickEditAbortedRunDown");
            this.m_colorPickEditAbortedRunDown.Name = "m_colorPickEditAbortedRunDown";
            this.m_colorPickEditAbortedRunDown.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_colorPickEditAbortedRunDown.Properties.Buttons1")))),
            });
            // 
            // m_colorPickEditRunUp
            // 
            resources.ApplyResources(this.m_colorPickEditRunUp, "m_colorPickEditRunUp");
            this.m_colorPickEditRunUp.Name = "m_colorPickEditRunUp";
            this.m_colorPickEditRunUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_colorPickEditRunUp.Properties.Buttons"))))});
            // 
            // m_colorPickEditAbortedRunUp
            // 
            resources.ApplyResources(this.m_colorPickEditAbortedRunUp, "m_colorPickEditAbortedRunUp");
            this.m_colorPickEditAbortedRunUp.Name = "m_colorPickEditAbortedRunUp";
            this.m_colorPickEditAbortedRunUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_colorPickEditAbortedRunUp.Properties.Buttons1"))))});
            // 
            // m_labelSpeedProfile
            // 
            resources.ApplyResources(this.m_labelSpeedProfile, "m_labelSpeedProfile");
            this.m_labelSpeedProfile.Name = "m_labelSpeedProfile";
            // 
            // m_textBoxRunDownName
            // 
            resources.ApplyResources(this.m_textBoxRunDownName, "m_textBoxRunDownName");
            this.m_textBoxRunDownName.FieldReadOnly = false;
            this.m_textBoxRunDownName.InformationMessage = "";
            this.m_textBoxRunDownName.IsForwardNavigation = false;
            this.m_textBoxRunDownName.Name = "m_textBoxRunDownName";
            this.m_textBoxRunDownName.NavigationName = null;
            this.m_textBoxRunDownName.ReadOnly = false;
            this.m_textBoxRunDownName.ShowNavigation = false;
            this.m_textBoxRunDownName.UseDefaultLookAndFeel = true;
            this.m_textBoxRunDownName.UseSystemPasswordChar = false;
            // 
            // m_textBoxAbortedRunDownName
            // 
            resources.ApplyResources(this.m_textBoxAbortedRunDownName, "m_textBoxAbortedRunDownName");
            this.m_textBoxAbortedRunDownName.FieldReadOnly = false;
            this.m_textBoxAbortedRunDownName.InformationMessage = "";
            this.m_textBoxAbortedRunDownName.IsForwardNavigation = false;
            this.m_textBoxAbortedRunDownName.Name = "m_textBoxAbortedRunDownName";
            this.m_textBoxAbortedRunDownName.NavigationName = null;
            this.m_textBoxAbortedRunDownName.ReadOnly = false;
            this.m_textBoxAbortedRunDownName.ShowNavigation = false;
            this.m_textBoxAbortedRunDownName.UseDefaultLookAndFeel = true;
            this.m_textBoxAbortedRunDownName.UseSystemPasswordChar = false;
            // 
            // m_textBoxAbortedRunUpName
            // 
            resources.ApplyResources(this.m_textBoxAbortedRunUpName, "m_textBoxAbortedRunUpName");
            this.m_textBoxAbortedRunUpName.FieldReadOnly = false;
            this.m_textBoxAbortedRunUpName.InformationMessage = "";
            this.m_textBoxAbortedRunUpName.IsForwardNavigation = false;
            this.m_textBoxAbortedRunUpName.Name = "m_textBoxAbortedRunUpName";
            this.m_textBoxAbortedRunUpName.NavigationName = null;
            this.m_textBoxAbortedRunUpName.ReadOnly = false;
            this.m_textBoxAbortedRunUpName.ShowNavigation = false;
            this.m_textBoxAbortedRunUpName.UseDefaultLookAndFeel = true;
            this.m_textBoxAbortedRunUpName.UseSystemPasswordChar = false;
            // 
            // m_textBoxRunUpName
            // 
            resources.ApplyResources(this.m_textBoxRunUpName, "m_textBoxRunUpName");
            this.m_textBoxRunUpName.FieldReadOnly = false;
            this.m_textBoxRunUpName.InformationMessage = "";
            this.m_textBoxRunUpName.IsForwardNavigation = false;
            this.m_textBoxRunUpName.Name = "m_textBoxRunUpName";
            this.m_textBoxRunUpName.NavigationName = null;
            this.m_textBoxRunUpName.ReadOnly = false;
            this.m_textBoxRunUpName.ShowNavigation = false;
            this.m_textBoxRunUpName.UseDefaultLookAndFeel = true;
            this.m_textBoxRunUpName.UseSystemPasswordChar = false;
            // 
            // m_labelLimits
            // 
            resources.ApplyResources(this.m_labelLimits, "m_labelLimits");
            this.m_labelLimits.Name = "m_labelLimits";
            // 
            // m_lowerLimit
            // 
            this.m_lowerLimit.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this.m_lowerLimit.HideAngleConventionPart = true;
            resources.ApplyResources(this.m_lowerLimit, "m_lowerLimit");
            this.m_lowerLimit.Name = "m_lowerLimit";
            this.m_lowerLimit.PhysicalQuantity = null;
            this.m_lowerLimit.TabStop = false;
            this.m_lowerLimit.UseDefaultLookAndFeel = true;
            // 
            // m_UpperLimit
            // 
            this.m_UpperLimit.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this.m_UpperLimit.HideAngleConventionPart = false;
            resources.ApplyResources(this.m_UpperLimit, "m_UpperLimit");
            this.m_UpperLimit.Name = "m_UpperLimit";
            this.m_UpperLimit.PhysicalQuantity = null;
            this.m_UpperLimit.TabStop = false;
            this.m_UpperLimit.UseDefaultLookAndFeel = true;
            // 
            // m_backgroundImage
            // 
            this.m_backgroundImage.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources.transient_bg;
            resources.ApplyResources(this.m_backgroundImage, "m_backgroundImage");
            this.m_backgroundImage.Name = "m_backgroundImage";
            this.m_backgroundImage.TabStop = false;
            // 
            // m_measurementSelectionTreeListBox
            // 
            this.m_measurementSelectionTreeListBox.BindingPropertyName = null;
            this.m_tableMain.SetColumnSpan(this.m_measurementSelectionTreeListBox, 5);
            resources.ApplyResources(this.m_measurementSelectionTreeListBox, "m_measurementSelectionTreeListBox");
            this.m_measurementSelectionTreeListBox.Name = "m_measurementSelectionTreeListBox";
            this.m_measurementSelectionTreeListBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_measurementSelectionTreeListBox.Click += new System.EventHandler(this.OnMeasurementSelectionTreeListBoxClick);
            // 
            // m_lantariaEnabledDisabledBoxState
            // 
            resources.ApplyResources(this.m_lantariaEnabledDisabledBoxState, "m_lantariaEnabledDisabledBoxState");
            this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
            this.m_lantariaEnabledDisabledBoxState.Value = false;
            // 
            // m_lantariaTextBoxName
            // 
            this.m_tableMain.SetColumnSpan(this.m_lantariaTextBoxName, 2);
            resources.ApplyResources(this.m_lantariaTextBoxName, "m_lantariaTextBoxName");
            this.m_lantariaTextBoxName.FieldReadOnly = false;
            this.m_lantariaTextBoxName.InformationMessage = "";
            this.m_lantariaTextBoxName.IsForwardNavigation = false;
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.NavigationName = null;
            this.m_lantariaTextBoxName.ReadOnly = false;
            this.m_lantariaTextBoxName.ShowNavigation = false;
            this.m_lantariaTextBoxName.UseDefaultLookAndFeel = true;
            this.m_lantariaTextBoxName.UseSystemPasswordChar = false;
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.TabStop = false;
            // 
            // TransientMachineStatesGroupPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_splitter);
            this.Name = "TransientMachineStatesGroupPane";
            this.m_pnlMain.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_statesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditRunDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditAbortedRunDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditRunUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEditAbortedRunUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lowerLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpperLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_backgroundImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_measurementSelectionTreeListBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Label m_lblEnabledState;
        private System.Windows.Forms.Label m_lblStates;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_procRefEnabledWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_procRefWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_groupRefWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_groupRefEnabledWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_entityRefEnabledWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_entityRefWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_stateWatcher;
        private System.Windows.Forms.Panel m_statesPanel;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_lowerLimit;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_UpperLimit;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_measurementSelectionTreeListBox;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_lantariaTextBoxName;
        private System.Windows.Forms.PictureBox m_backgroundImage;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_textBoxRunDownName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_textBoxAbortedRunDownName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_textBoxAbortedRunUpName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_textBoxRunUpName;
        private System.Windows.Forms.Label m_labelLimits;
        private System.Windows.Forms.Label m_labelSpeedProfile;
        private Controls.MachineStateColorPickEdit m_colorPickEditRunDown;
        private Controls.MachineStateColorPickEdit m_colorPickEditAbortedRunDown;
        private Controls.MachineStateColorPickEdit m_colorPickEditRunUp;
        private Controls.MachineStateColorPickEdit m_colorPickEditAbortedRunUp;

        #endregion
    }
}
