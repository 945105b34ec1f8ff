namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	partial class ConditionalValueBasedLoggingRulePane
	{
		private System.ComponentModel.IContainer components;

		private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
		private System.Windows.Forms.TableLayoutPanel m_tableMain;
		private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_bxState;
		private System.Windows.Forms.Label m_lblState;
		private System.Windows.Forms.Label m_lblName;
		private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbTimeDelay;
		private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbTimeout;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
		private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbTimeDelay;
		private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbTimeout;

		private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbCondition;
		private Nevron.UI.WinForm.Controls.NGroupBox m_grpLoggingScope;
		private Nevron.UI.WinForm.Controls.NRadioButton m_rdoLoggingScopeDataEntity;
		private Nevron.UI.WinForm.Controls.NRadioButton m_rdoLoggingScopeProcessingBlock;
		private Nevron.UI.WinForm.Controls.NRadioButton m_rdoLoggingScopeLoggingGroup;
		private System.Windows.Forms.TableLayoutPanel m_tlpScope;
		private ch.AlraBex.Lantaria.Controls.LantariaConditionBox m_bxCondition;

		private System.Windows.Forms.Label m_lblDescription;
		private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
		private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
		private System.Windows.Forms.TableLayoutPanel m_tableDescription;
		private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
		private System.Windows.Forms.Label m_lblDeltaValueFDR;
		private System.Windows.Forms.Label m_lblDeltaValueFrequency;

		private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbDeltaValueFDR;
		private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbDeltaValueFrequency;

		private ch.AlraBex.Lantaria.Controls.BindingWatcher m_stateWatcher;

		private System.Windows.Forms.ToolTip m_tooltip;
		private System.Windows.Forms.Label m_lblLoggingRate;
		private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxLoggingRate;
		private ch.AlraBex.Lantaria.Controls.BindingWatcher m_rateWatcher;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalValueBasedLoggingRulePane));
			this.m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
			this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_bxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
			this.m_lblState = new System.Windows.Forms.Label();
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_ckbTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
			this.m_ckbTimeout = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
			this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_tsbTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
			this.m_tsbTimeout = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
			this.m_grpLoggingScope = new Nevron.UI.WinForm.Controls.NGroupBox();
			this.m_tlpScope = new System.Windows.Forms.TableLayoutPanel();
			this.m_rdoLoggingScopeDataEntity = new Nevron.UI.WinForm.Controls.NRadioButton();
			this.m_rdoLoggingScopeProcessingBlock = new Nevron.UI.WinForm.Controls.NRadioButton();
			this.m_rdoLoggingScopeLoggingGroup = new Nevron.UI.WinForm.Controls.NRadioButton();
			this.m_ckbCondition = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
			this.m_bxCondition = new ch.AlraBex.Lantaria.Controls.LantariaConditionBox();
			this.m_lblDeltaValueFDR = new System.Windows.Forms.Label();
			this.m_lblDeltaValueFrequency = new System.Windows.Forms.Label();
			this.m_pvbDeltaValueFrequency = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
			this.m_pvbDeltaValueFDR = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
			this.m_lblLoggingRate = new System.Windows.Forms.Label();
			this.m_cbxLoggingRate = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
			this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
			this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
			this.m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
			this.m_stateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
			this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.m_rateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
			this.m_pnlMain.SuspendLayout();
			this.m_tableMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pvbDeltaValueFDR.Properties)).BeginInit();
			this.m_grpLoggingScope.SuspendLayout();
			this.m_tlpScope.SuspendLayout();
			this.m_tableDescription.SuspendLayout();
			this.m_pnlDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_pnlMain
			// 
			this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Sunken;
			this.m_pnlMain.Controls.Add(this.m_tableMain);
			resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
			this.m_pnlMain.Name = "m_pnlMain";
			this.m_pnlMain.UseCustomScrollBars = true;
			// 
			// m_tableMain
			// 
			resources.ApplyResources(this.m_tableMain, "m_tableMain");
			this.m_tableMain.Controls.Add(this.m_bxState, 4, 0);
			this.m_tableMain.Controls.Add(this.m_lblState, 3, 0);
			this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
			this.m_tableMain.Controls.Add(this.m_ckbTimeDelay, 0, 5);
			this.m_tableMain.Controls.Add(this.m_ckbTimeout, 3, 5);
			this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
			this.m_tableMain.Controls.Add(this.m_tsbTimeDelay, 1, 5);
			this.m_tableMain.Controls.Add(this.m_tsbTimeout, 4, 5);
			this.m_tableMain.Controls.Add(this.m_grpLoggingScope, 4, 2);
			this.m_tableMain.Controls.Add(this.m_ckbCondition, 0, 3);
			this.m_tableMain.Controls.Add(this.m_bxCondition, 0, 4);
			this.m_tableMain.Controls.Add(this.m_lblDeltaValueFDR, 0, 1);
			this.m_tableMain.Controls.Add(this.m_lblDeltaValueFrequency, 0, 2);
			this.m_tableMain.Controls.Add(this.m_pvbDeltaValueFrequency, 1, 2);
			this.m_tableMain.Controls.Add(this.m_lblLoggingRate, 3, 1);
			this.m_tableMain.Controls.Add(this.m_cbxLoggingRate, 4, 1);
			this.m_tableMain.Controls.Add(this.m_pvbDeltaValueFDR, 1, 1);
			this.m_tableMain.Name = "m_tableMain";
			// 
			// m_bxState
			// 
			resources.ApplyResources(this.m_bxState, "m_bxState");
			this.m_bxState.Name = "m_bxState";
			this.m_bxState.Value = false;
			// 
			// m_lblState
			// 
			resources.ApplyResources(this.m_lblState, "m_lblState");
			this.m_lblState.Name = "m_lblState";
			// 
			// m_lblName
			// 
			resources.ApplyResources(this.m_lblName, "m_lblName");
			this.m_lblName.Name = "m_lblName";
			// 
			// m_ckbTimeDelay
			// 
			this.m_ckbTimeDelay.ButtonProperties.BorderOffset = 2;
			this.m_ckbTimeDelay.Checked = true;
			this.m_ckbTimeDelay.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.m_ckbTimeDelay, "m_ckbTimeDelay");
			this.m_ckbTimeDelay.Name = "m_ckbTimeDelay";
			this.m_ckbTimeDelay.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
			// 
			// m_ckbTimeout
			// 
			this.m_ckbTimeout.ButtonProperties.BorderOffset = 2;
			resources.ApplyResources(this.m_ckbTimeout, "m_ckbTimeout");
			this.m_ckbTimeout.Name = "m_ckbTimeout";
			this.m_ckbTimeout.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
			// 
			// m_txtName
			// 
			resources.ApplyResources(this.m_txtName, "m_txtName");
			this.m_txtName.FieldReadOnly = false;
			this.m_txtName.InformationMessage = "";
			this.m_txtName.IsForwardNavigation = false;
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.NavigationName = null;
			this.m_txtName.ReadOnly = false;
			this.m_txtName.ShowNavigation = false;
			this.m_txtName.UseDefaultLookAndFeel = true;
			this.m_txtName.UseSystemPasswordChar = false;
			// 
			// m_tsbTimeDelay
			// 
			resources.ApplyResources(this.m_tsbTimeDelay, "m_tsbTimeDelay");
			this.m_tsbTimeDelay.Name = "m_tsbTimeDelay";
			this.m_tsbTimeDelay.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_tsbTimeout
			// 
			resources.ApplyResources(this.m_tsbTimeout, "m_tsbTimeout");
			this.m_tsbTimeout.Name = "m_tsbTimeout";
			this.m_tsbTimeout.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// m_grpLoggingScope
			// 
			this.m_grpLoggingScope.Controls.Add(this.m_tlpScope);
			resources.ApplyResources(this.m_grpLoggingScope, "m_grpLoggingScope");
			this.m_grpLoggingScope.Name = "m_grpLoggingScope";
			this.m_grpLoggingScope.TabStop = false;
			// 
			// m_tlpScope
			// 
			resources.ApplyResources(this.m_tlpScope, "m_tlpScope");
			this.m_tlpScope.Controls.Add(this.m_rdoLoggingScopeDataEntity, 0, 0);
			this.m_tlpScope.Controls.Add(this.m_rdoLoggingScopeProcessingBlock, 0, 1);
			this.m_tlpScope.Controls.Add(this.m_rdoLoggingScopeLoggingGroup, 0, 2);
			this.m_tlpScope.Name = "m_tlpScope";
			// 
			// m_rdoLoggingScopeDataEntity
			// 
			resources.ApplyResources(this.m_rdoLoggingScopeDataEntity, "m_rdoLoggingScopeDataEntity");
			this.m_rdoLoggingScopeDataEntity.ButtonProperties.BorderOffset = 2;
			this.m_rdoLoggingScopeDataEntity.Name = "m_rdoLoggingScopeDataEntity";
			// 
			// m_rdoLoggingScopeProcessingBlock
			// 
			resources.ApplyResources(this.m_rdoLoggingScopeProcessingBlock, "m_rdoLoggingScopeProcessingBlock");
			this.m_rdoLoggingScopeProcessingBlock.ButtonProperties.BorderOffset = 2;
			this.m_rdoLoggingScopeProcessingBlock.Name = "m_rdoLoggingScopeProcessingBlock";
			// 
			// m_rdoLoggingScopeLoggingGroup
			// 
			resources.ApplyResources(this.m_rdoLoggingScopeLoggingGroup, "m_rdoLoggingScopeLoggingGroup");
			this.m_rdoLoggingScopeLoggingGroup.ButtonProperties.BorderOffset = 2;
			this.m_rdoLoggingScopeLoggingGroup.Name = "m_rdoLoggingScopeLoggingGroup";
			// 
			// m_ckbCondition
			// 
			resources.ApplyResources(this.m_ckbCondition, "m_ckbCondition");
			this.m_ckbCondition.ButtonProperties.BorderOffset = 2;
			this.m_ckbCondition.Checked = true;
			this.m_ckbCondition.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_tableMain.SetColumnSpan(this.m_ckbCondition, 5);
			this.m_ckbCondition.Name = "m_ckbCondition";
			this.m_ckbCondition.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
			// 
			// m_bxCondition
			// 
			this.m_bxCondition.DataEntities = null;
			resources.ApplyResources(this.m_bxCondition, "m_bxCondition");
			this.m_tableMain.SetColumnSpan(this.m_bxCondition, 5);
			this.m_bxCondition.Name = "m_bxCondition";
			this.m_bxCondition.StateEntities = null;
			this.m_bxCondition.Value = null;
			this.m_bxCondition.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// m_lblDeltaValueFDR
			// 
			resources.ApplyResources(this.m_lblDeltaValueFDR, "m_lblDeltaValueFDR");
			this.m_lblDeltaValueFDR.Name = "m_lblDeltaValueFDR";
			// 
			// m_lblDeltaValueFrequency
			// 
			resources.ApplyResources(this.m_lblDeltaValueFrequency, "m_lblDeltaValueFrequency");
			this.m_lblDeltaValueFrequency.Name = "m_lblDeltaValueFrequency";
			// 
			// m_pvbDeltaValueFDR
			// 
			this.m_pvbDeltaValueFDR.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
			resources.ApplyResources(this.m_pvbDeltaValueFDR, "m_pvbDeltaValueFDR");
			this.m_pvbDeltaValueFDR.HideAngleConventionPart = false;
			this.m_pvbDeltaValueFDR.Name = "m_pvbDeltaValueFDR";
			this.m_pvbDeltaValueFDR.PhysicalQuantity = null;
			this.m_pvbDeltaValueFDR.TabStop = false;
			this.m_pvbDeltaValueFDR.UseDefaultLookAndFeel = false;
			this.m_pvbDeltaValueFDR.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// m_pvbDeltaValueFrequency
			// 
			this.m_pvbDeltaValueFrequency.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
			resources.ApplyResources(this.m_pvbDeltaValueFrequency, "m_pvbDeltaValueFrequency");
			this.m_pvbDeltaValueFrequency.HideAngleConventionPart = false;
			this.m_pvbDeltaValueFrequency.Name = "m_pvbDeltaValueFrequency";
			this.m_pvbDeltaValueFrequency.PhysicalQuantity = null;
			this.m_pvbDeltaValueFrequency.TabStop = false;
			this.m_pvbDeltaValueFrequency.UseDefaultLookAndFeel = false;
			this.m_pvbDeltaValueFrequency.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// m_lblLoggingRate
			// 
			resources.ApplyResources(this.m_lblLoggingRate, "m_lblLoggingRate");
			this.m_lblLoggingRate.Name = "m_lblLoggingRate";
			// 
			// m_cbxLoggingRate
			// 
			resources.ApplyResources(this.m_cbxLoggingRate, "m_cbxLoggingRate");
			this.m_cbxLoggingRate.DropDownWidth = 0;
			this.m_cbxLoggingRate.Editable = false;
			this.m_cbxLoggingRate.FieldReadOnly = false;
			this.m_cbxLoggingRate.ImageList = null;
			this.m_cbxLoggingRate.Name = "m_cbxLoggingRate";
			this.m_cbxLoggingRate.SelectedIndex = -1;
			this.m_cbxLoggingRate.SelectedItem = null;
			this.m_cbxLoggingRate.SelectedValue = null;
			this.m_cbxLoggingRate.Sorted = false;
			this.m_cbxLoggingRate.UseAutoDropDownWidth = true;
			this.m_cbxLoggingRate.UseAutoFill = true;
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
			this.m_txtDescription.Value = "";
			// 
			// m_splitter
			// 
			resources.ApplyResources(this.m_splitter, "m_splitter");
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.TabStop = false;
			// 
			// m_tableDescription
			// 
			resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
			this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
			this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
			this.m_tableDescription.Name = "m_tableDescription";
			// 
			// m_pnlDescription
			// 
			this.m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Sunken;
			this.m_pnlDescription.Controls.Add(this.m_tableDescription);
			resources.ApplyResources(this.m_pnlDescription, "m_pnlDescription");
			this.m_pnlDescription.Name = "m_pnlDescription";
			this.m_pnlDescription.UseCustomScrollBars = true;
			// 
			// m_stateWatcher
			// 
			this.m_stateWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnEnabledValueChanged);
			// 
			// m_tooltip
			// 
			this.m_tooltip.AutoPopDelay = 10000;
			this.m_tooltip.InitialDelay = 500;
			this.m_tooltip.ReshowDelay = 100;
			// 
			// ConditionalValueBasedLoggingRulePane
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_pnlMain);
			this.Controls.Add(this.m_splitter);
			this.Controls.Add(this.m_pnlDescription);
			this.Name = "ConditionalValueBasedLoggingRulePane";
			this.m_pnlMain.ResumeLayout(false);
			this.m_tableMain.ResumeLayout(false);
			this.m_tableMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pvbDeltaValueFDR.Properties)).EndInit();
			this.m_grpLoggingScope.ResumeLayout(false);
			this.m_tlpScope.ResumeLayout(false);
			this.m_tlpScope.PerformLayout();
			this.m_tableDescription.ResumeLayout(false);
			this.m_tableDescription.PerformLayout();
			this.m_pnlDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
