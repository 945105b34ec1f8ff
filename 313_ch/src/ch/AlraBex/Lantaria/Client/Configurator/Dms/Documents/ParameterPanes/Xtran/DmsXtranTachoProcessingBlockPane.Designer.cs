namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    partial class DmsXtranTachoProcessingBlockPane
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DmsXtranTachoProcessingBlockPane));
            this.m_plDownPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_plUpperPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tlpUpperLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpPulsePerRevolution = new System.Windows.Forms.TableLayoutPanel();
            this.m_ntxtTachoPulsePerRevResult = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tblRightUp = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_grpTachoRatio = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpRealTimeNetworkLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRealTimeNetworkLeftLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblTachoRatioMultiplier = new System.Windows.Forms.Label();
            this.m_ntxtGearBoxDivider = new ch.AlraBex.Lantaria.Client.Configurator.Controls.LantariaIntegerTextBox();
            this.m_ntxtGearBoxMultiplier = new ch.AlraBex.Lantaria.Client.Configurator.Controls.LantariaIntegerTextBox();
            this.m_lblTachoRatioDivider = new System.Windows.Forms.Label();
            this.m_tlpRealTimeNetworkRightLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_ntxtTachoRatioResult = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_lblTachoRatioResult = new System.Windows.Forms.Label();
            this.m_tblLeftUp = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxTachoInputChannel = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblTachoInputChannel = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_plDownPanel.SuspendLayout();
            this.m_tableDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_plUpperPanel.SuspendLayout();
            this.m_tlpUpperLayout.SuspendLayout();
            this.m_tlpPulsePerRevolution.SuspendLayout();
            this.m_tblRightUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            this.m_grpTachoRatio.SuspendLayout();
            this.m_tlpRealTimeNetworkLayout.SuspendLayout();
            this.m_tlpRealTimeNetworkLeftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ntxtGearBoxDivider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ntxtGearBoxMultiplier.Properties)).BeginInit();
            this.m_tlpRealTimeNetworkRightLayout.SuspendLayout();
            this.m_tblLeftUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxTachoInputChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_plDownPanel
            // 
            this.m_plDownPanel.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_plDownPanel.Controls.Add(this.m_tableDescription);
            resources.ApplyResources(this.m_plDownPanel, "m_plDownPanel");
            this.m_plDownPanel.Name = "m_plDownPanel";
            this.m_plDownPanel.UseCustomScrollBars = true;
            // 
            // m_tableDescription
            // 
            resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
            this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tableDescription.Name = "m_tableDescription";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.Name = "m_txtDescription";
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.TabStop = false;
            // 
            // m_plUpperPanel
            // 
            this.m_plUpperPanel.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_plUpperPanel.Controls.Add(this.m_tlpUpperLayout);
            resources.ApplyResources(this.m_plUpperPanel, "m_plUpperPanel");
            this.m_plUpperPanel.Name = "m_plUpperPanel";
            this.m_plUpperPanel.UseCustomScrollBars = true;
            // 
            // m_tlpUpperLayout
            // 
            resources.ApplyResources(this.m_tlpUpperLayout, "m_tlpUpperLayout");
            this.m_tlpUpperLayout.Controls.Add(this.m_tlpPulsePerRevolution, 0, 3);
            this.m_tlpUpperLayout.Controls.Add(this.m_tblRightUp, 2, 0);
            this.m_tlpUpperLayout.Controls.Add(this.m_grpTachoRatio, 0, 2);
            this.m_tlpUpperLayout.Controls.Add(this.m_tblLeftUp, 0, 0);
            this.m_tlpUpperLayout.Name = "m_tlpUpperLayout";
            // 
            // m_tlpPulsePerRevolution
            // 
            resources.ApplyResources(this.m_tlpPulsePerRevolution, "m_tlpPulsePerRevolution");
            this.m_tlpPulsePerRevolution.Controls.Add(this.m_ntxtTachoPulsePerRevResult, 1, 0);
            this.m_tlpPulsePerRevolution.Controls.Add(this.label1, 0, 0);
            this.m_tlpPulsePerRevolution.Name = "m_tlpPulsePerRevolution";
            // 
            // m_ntxtTachoPulsePerRevResult
            // 
            this.m_ntxtTachoPulsePerRevResult.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(this.m_ntxtTachoPulsePerRevResult, "m_ntxtTachoPulsePerRevResult");
            this.m_ntxtTachoPulsePerRevResult.FieldReadOnly = false;
            this.m_ntxtTachoPulsePerRevResult.InformationMessage = "";
            this.m_ntxtTachoPulsePerRevResult.IsForwardNavigation = false;
            this.m_ntxtTachoPulsePerRevResult.Max = 2147483647D;
            this.m_ntxtTachoPulsePerRevResult.Min = -2147483648D;
            this.m_ntxtTachoPulsePerRevResult.Name = "m_ntxtTachoPulsePerRevResult";
            this.m_ntxtTachoPulsePerRevResult.NavigationName = null;
            this.m_ntxtTachoPulsePerRevResult.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Double;
            this.m_ntxtTachoPulsePerRevResult.ReadOnly = false;
            this.m_ntxtTachoPulsePerRevResult.ShowNavigation = false;
            this.m_ntxtTachoPulsePerRevResult.UseDefaultLookAndFeel = false;
            this.m_ntxtTachoPulsePerRevResult.UseSystemPasswordChar = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_tblRightUp
            // 
            resources.ApplyResources(this.m_tblRightUp, "m_tblRightUp");
            this.m_tblRightUp.Controls.Add(this.m_lblState, 0, 0);
            this.m_tblRightUp.Controls.Add(this.m_edbState, 1, 0);
            this.m_tblRightUp.Name = "m_tblRightUp";
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_edbState.Properties.Buttons"))))});
            this.m_edbState.SelectedValue = null;
            // 
            // m_grpTachoRatio
            // 
            this.m_tlpUpperLayout.SetColumnSpan(this.m_grpTachoRatio, 3);
            this.m_grpTachoRatio.Controls.Add(this.m_tlpRealTimeNetworkLayout);
            resources.ApplyResources(this.m_grpTachoRatio, "m_grpTachoRatio");
            this.m_grpTachoRatio.Name = "m_grpTachoRatio";
            this.m_grpTachoRatio.TabStop = false;
            // 
            // m_tlpRealTimeNetworkLayout
            // 
            resources.ApplyResources(this.m_tlpRealTimeNetworkLayout, "m_tlpRealTimeNetworkLayout");
            this.m_tlpRealTimeNetworkLayout.Controls.Add(this.m_tlpRealTimeNetworkLeftLayout, 0, 0);
            this.m_tlpRealTimeNetworkLayout.Controls.Add(this.m_tlpRealTimeNetworkRightLayout, 2, 0);
            this.m_tlpRealTimeNetworkLayout.Name = "m_tlpRealTimeNetworkLayout";
            // 
            // m_tlpRealTimeNetworkLeftLayout
            // 
            resources.ApplyResources(this.m_tlpRealTimeNetworkLeftLayout, "m_tlpRealTimeNetworkLeftLayout");
            this.m_tlpRealTimeNetworkLeftLayout.Controls.Add(this.m_lblTachoRatioMultiplier, 0, 0);
            this.m_tlpRealTimeNetworkLeftLayout.Controls.Add(this.m_ntxtGearBoxDivider, 1, 1);
            this.m_tlpRealTimeNetworkLeftLayout.Controls.Add(this.m_ntxtGearBoxMultiplier, 1, 0);
            this.m_tlpRealTimeNetworkLeftLayout.Controls.Add(this.m_lblTachoRatioDivider, 0, 1);
            this.m_tlpRealTimeNetworkLeftLayout.Name = "m_tlpRealTimeNetworkLeftLayout";
            // 
            // m_lblTachoRatioMultiplier
            // 
            resources.ApplyResources(this.m_lblTachoRatioMultiplier, "m_lblTachoRatioMultiplier");
            this.m_lblTachoRatioMultiplier.Name = "m_lblTachoRatioMultiplier";
            // 
            // m_ntxtGearBoxDivider
            // 
            this.m_ntxtGearBoxDivider.BindingPropertyName = null;
            this.m_ntxtGearBoxDivider.BindingSource = null;
            resources.ApplyResources(this.m_ntxtGearBoxDivider, "m_ntxtGearBoxDivider");
            this.m_ntxtGearBoxDivider.EnterValue = 0;
            this.m_ntxtGearBoxDivider.Name = "m_ntxtGearBoxDivider";
            this.m_ntxtGearBoxDivider.NotAllowedKeys = null;
            this.m_ntxtGearBoxDivider.ScientificNotationDisplayOption = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_ntxtGearBoxDivider.UseDefaultLookAndFeel = true;
            // 
            // m_ntxtGearBoxMultiplier
            // 
            this.m_ntxtGearBoxMultiplier.BindingPropertyName = null;
            this.m_ntxtGearBoxMultiplier.BindingSource = null;
            resources.ApplyResources(this.m_ntxtGearBoxMultiplier, "m_ntxtGearBoxMultiplier");
            this.m_ntxtGearBoxMultiplier.EnterValue = 0;
            this.m_ntxtGearBoxMultiplier.Name = "m_ntxtGearBoxMultiplier";
            this.m_ntxtGearBoxMultiplier.NotAllowedKeys = null;
            this.m_ntxtGearBoxMultiplier.ScientificNotationDisplayOption = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_ntxtGearBoxMultiplier.UseDefaultLookAndFeel = true;
            // 
            // m_lblTachoRatioDivider
            // 
            resources.ApplyResources(this.m_lblTachoRatioDivider, "m_lblTachoRatioDivider");
            this.m_lblTachoRatioDivider.Name = "m_lblTachoRatioDivider";
            // 
            // m_tlpRealTimeNetworkRightLayout
            // 
            resources.ApplyResources(this.m_tlpRealTimeNetworkRightLayout, "m_tlpRealTimeNetworkRightLayout");
            this.m_tlpRealTimeNetworkRightLayout.Controls.Add(this.m_ntxtTachoRatioResult, 1, 0);
            this.m_tlpRealTimeNetworkRightLayout.Controls.Add(this.m_lblTachoRatioResult, 0, 0);
            this.m_tlpRealTimeNetworkRightLayout.Name = "m_tlpRealTimeNetworkRightLayout";
            // 
            // m_ntxtTachoRatioResult
            // 
            this.m_ntxtTachoRatioResult.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(this.m_ntxtTachoRatioResult, "m_ntxtTachoRatioResult");
            this.m_ntxtTachoRatioResult.FieldReadOnly = false;
            this.m_ntxtTachoRatioResult.InformationMessage = "";
            this.m_ntxtTachoRatioResult.IsForwardNavigation = false;
            this.m_ntxtTachoRatioResult.Max = 2147483647D;
            this.m_ntxtTachoRatioResult.Min = -2147483648D;
            this.m_ntxtTachoRatioResult.Name = "m_ntxtTachoRatioResult";
            this.m_ntxtTachoRatioResult.NavigationName = null;
            this.m_ntxtTachoRatioResult.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Double;
            this.m_ntxtTachoRatioResult.ReadOnly = false;
            this.m_ntxtTachoRatioResult.ShowNavigation = false;
            this.m_ntxtTachoRatioResult.UseDefaultLookAndFeel = false;
            this.m_ntxtTachoRatioResult.UseSystemPasswordChar = false;
            // 
            // m_lblTachoRatioResult
            // 
            resources.ApplyResources(this.m_lblTachoRatioResult, "m_lblTachoRatioResult");
            this.m_lblTachoRatioResult.Name = "m_lblTachoRatioResult";
            // 
            // m_tblLeftUp
            // 
            resources.ApplyResources(this.m_tblLeftUp, "m_tblLeftUp");
            this.m_tblLeftUp.Controls.Add(this.m_cbxTachoInputChannel, 1, 1);
            this.m_tblLeftUp.Controls.Add(this.m_lblTachoInputChannel, 0, 1);
            this.m_tblLeftUp.Controls.Add(this.m_lblName, 0, 0);
            this.m_tblLeftUp.Controls.Add(this.m_txtName, 1, 0);
            this.m_tblLeftUp.Name = "m_tblLeftUp";
            // 
            // m_cbxTachoInputChannel
            // 
            this.m_cbxTachoInputChannel.BindingPropertyName = null;
            resources.ApplyResources(this.m_cbxTachoInputChannel, "m_cbxTachoInputChannel");
            this.m_cbxTachoInputChannel.Name = "m_cbxTachoInputChannel";
            this.m_cbxTachoInputChannel.Properties.AutoComplete = false;
            this.m_cbxTachoInputChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_cbxTachoInputChannel.Properties.Buttons"))))});
            this.m_cbxTachoInputChannel.SelectedValue = null;
            // 
            // m_lblTachoInputChannel
            // 
            resources.ApplyResources(this.m_lblTachoInputChannel, "m_lblTachoInputChannel");
            this.m_lblTachoInputChannel.Name = "m_lblTachoInputChannel";
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.Name = "m_txtName";
            // 
            // DmsXtranTachoProcessingBlockPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_plUpperPanel);
            this.Controls.Add(this.m_plDownPanel);
            this.Name = "DmsXtranTachoProcessingBlockPane";
            this.m_plDownPanel.ResumeLayout(false);
            this.m_tableDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_plUpperPanel.ResumeLayout(false);
            this.m_tlpUpperLayout.ResumeLayout(false);
            this.m_tlpPulsePerRevolution.ResumeLayout(false);
            this.m_tlpPulsePerRevolution.PerformLayout();
            this.m_tblRightUp.ResumeLayout(false);
            this.m_tblRightUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            this.m_grpTachoRatio.ResumeLayout(false);
            this.m_tlpRealTimeNetworkLayout.ResumeLayout(false);
            this.m_tlpRealTimeNetworkLeftLayout.ResumeLayout(false);
            this.m_tlpRealTimeNetworkLeftLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ntxtGearBoxDivider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ntxtGearBoxMultiplier.Properties)).EndInit();
            this.m_tlpRealTimeNetworkRightLayout.ResumeLayout(false);
            this.m_tlpRealTimeNetworkRightLayout.PerformLayout();
            this.m_tblLeftUp.ResumeLayout(false);
            this.m_tblLeftUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxTachoInputChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Nevron.UI.WinForm.Controls.NUIPanel m_plDownPanel;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private Nevron.UI.WinForm.Controls.NUIPanel m_plUpperPanel;
        private System.Windows.Forms.TableLayoutPanel m_tlpUpperLayout;
        private System.Windows.Forms.Label m_lblName;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tableDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.Label m_lblState;
        private System.Windows.Forms.Label m_lblTachoInputChannel;
        private System.Windows.Forms.Label m_lblTachoRatioDivider;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.LantariaIntegerTextBox m_ntxtGearBoxDivider;
        private System.Windows.Forms.Label m_lblTachoRatioMultiplier;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.LantariaIntegerTextBox m_ntxtGearBoxMultiplier;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpTachoRatio;
        private System.Windows.Forms.TableLayoutPanel m_tlpRealTimeNetworkLayout;
        private System.Windows.Forms.TableLayoutPanel m_tblLeftUp;
        private System.Windows.Forms.TableLayoutPanel m_tlpRealTimeNetworkLeftLayout;
        private System.Windows.Forms.TableLayoutPanel m_tlpRealTimeNetworkRightLayout;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxTachoInputChannel;
        private System.Windows.Forms.TableLayoutPanel m_tblRightUp;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_ntxtTachoRatioResult;
        private System.Windows.Forms.Label m_lblTachoRatioResult;
        private System.Windows.Forms.TableLayoutPanel m_tlpPulsePerRevolution;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_ntxtTachoPulsePerRevResult;
        private System.Windows.Forms.Label label1;
    }
}
