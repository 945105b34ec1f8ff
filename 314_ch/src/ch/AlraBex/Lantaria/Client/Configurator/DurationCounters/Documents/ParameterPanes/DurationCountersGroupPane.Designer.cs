namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes
{
	partial class DurationCountersGroupPane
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
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
			this.m_lantariaTextBoxName = new Client.Configurator.Controls.TextBox.LantariaTextBox();
			this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
			this.m_lantariaEnabledDisabledBoxState = new Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
			this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
			this.m_nodeSelectionControl = new Lantaria.Controls.NodeSelectionControl();
			this.m_tableLayoutPanelMain.SuspendLayout();
			this.m_tableLayoutPanelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.ColumnCount = 1;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_nodeSelectionControl, 0, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelTop, 0, 0);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 2;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(446, 474);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_tableLayoutPanelTop
			// 
			this.m_tableLayoutPanelTop.AutoSize = true;
			this.m_tableLayoutPanelTop.ColumnCount = 5;
			this.m_tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableLayoutPanelTop.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
			this.m_tableLayoutPanelTop.Controls.Add(this.m_labelControlName, 0, 0);
			this.m_tableLayoutPanelTop.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 4, 0);
			this.m_tableLayoutPanelTop.Controls.Add(this.m_labelControlState, 3, 0);
			this.m_tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelTop.Location = new System.Drawing.Point(3, 3);
			this.m_tableLayoutPanelTop.Name = "m_tableLayoutPanelTop";
			this.m_tableLayoutPanelTop.RowCount = 1;
			this.m_tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelTop.Size = new System.Drawing.Size(440, 24);
			this.m_tableLayoutPanelTop.TabIndex = 0;
			// 
			// m_lantariaTextBoxName
			// 
			this.m_lantariaTextBoxName.BindingPropertyName = null;
			this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lantariaTextBoxName.EditValue = "";
			this.m_lantariaTextBoxName.Location = new System.Drawing.Point(39, 3);
			this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
			this.m_lantariaTextBoxName.Properties.AutoHeight = false;
			this.m_lantariaTextBoxName.Size = new System.Drawing.Size(168, 20);
			this.m_lantariaTextBoxName.TabIndex = 8;
			// 
			// m_labelControlName
			// 
			this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlName.Location = new System.Drawing.Point(3, 5);
			this.m_labelControlName.Name = "m_labelControlName";
			this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
			this.m_labelControlName.TabIndex = 7;
			this.m_labelControlName.Text = "Name:";
			// 
			// m_lantariaEnabledDisabledBoxState
			// 
			this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
			this.m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(268, 3);
			this.m_lantariaEnabledDisabledBoxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
			this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
			this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
			this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(169, 20);
			this.m_lantariaEnabledDisabledBoxState.TabIndex = 10;
			// 
			// m_labelControlState
			// 
			this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlState.Location = new System.Drawing.Point(233, 5);
			this.m_labelControlState.Name = "m_labelControlState";
			this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
			this.m_labelControlState.TabIndex = 9;
			this.m_labelControlState.Text = "State:";
			// 
			// m_nodeSelectionControl
			// 
			this.m_nodeSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_nodeSelectionControl.Location = new System.Drawing.Point(3, 33);
			this.m_nodeSelectionControl.Name = "m_nodeSelectionControl";
			this.m_nodeSelectionControl.ShowSystemData = false;
			this.m_nodeSelectionControl.Size = new System.Drawing.Size(440, 438);
			this.m_nodeSelectionControl.TabIndex = 2;
			// 
			// DurationCountersGroupPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "DurationCountersGroupPane";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(466, 494);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			this.m_tableLayoutPanelTop.ResumeLayout(false);
			this.m_tableLayoutPanelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTop;
		private DevExpress.XtraEditors.LabelControl m_labelControlName;
		private Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
		private DevExpress.XtraEditors.LabelControl m_labelControlState;
		private Controls.ComboBox.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
		private Lantaria.Controls.NodeSelectionControl m_nodeSelectionControl;

	}
}
