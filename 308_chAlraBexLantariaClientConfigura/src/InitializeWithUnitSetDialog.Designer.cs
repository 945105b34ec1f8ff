namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	partial class InitializeWithUnitSetDialog
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the dialog.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
		    this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelControlUnitSet = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlComment = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelForm = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelUnits = new System.Windows.Forms.TableLayoutPanel();
            this.m_imageComboBoxEditUnitSet = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanelButton = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelForm.SuspendLayout();
            this.m_tableLayoutPanelUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUnitSet.Properties)).BeginInit();
            this.m_tableLayoutPanelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.Location = new System.Drawing.Point(102, 3);
            this.m_simpleButtonOk.Name = nameof(m_simpleButtonOk);
            this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonOk.TabIndex = 0;
            this.m_simpleButtonOk.Text = "Ok";
            this.m_simpleButtonOk.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(183, 3);
            this.m_simpleButtonCancel.Name = nameof(m_simpleButtonCancel);
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonCancel.TabIndex = 1;
            this.m_simpleButtonCancel.Text = "@Common.Cancel";
            // 
            // m_labelControlUnitSet
            // 
            this.m_labelControlUnitSet.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlUnitSet.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_labelControlUnitSet.Name = nameof(m_labelControlUnitSet);
            this.m_labelControlUnitSet.Size = new System.Drawing.Size(42, 13);
            this.m_labelControlUnitSet.TabIndex = 3;
            this.m_labelControlUnitSet.Text = "Unit Set : ";
            // 
            // m_labelControlComment
            // 
            this.m_labelControlComment.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.m_labelControlComment.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.m_labelControlComment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlComment.Enabled = false;
            this.m_labelControlComment.Location = new System.Drawing.Point(13, 41);
            this.m_labelControlComment.Name = nameof(m_labelControlComment);
            this.m_labelControlComment.Size = new System.Drawing.Size(253, 54);
            this.m_labelControlComment.TabIndex = 5;
            this.m_labelControlComment.Text = "(*) unit set recommended by your regional setting";
            // 
            // m_tableLayoutPanelForm
            // 
            this.m_tableLayoutPanelForm.ColumnCount = 1;
            this.m_tableLayoutPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelForm.Controls.Add(this.m_tableLayoutPanelUnits, 0, 0);
            this.m_tableLayoutPanelForm.Controls.Add(this.m_labelControlComment, 0, 1);
            this.m_tableLayoutPanelForm.Controls.Add(this.m_tableLayoutPanelButton, 0, 2);
            this.m_tableLayoutPanelForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelForm.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelForm.Name = nameof(m_tableLayoutPanelForm);
            this.m_tableLayoutPanelForm.Padding = new System.Windows.Forms.Padding(10);
            this.m_tableLayoutPanelForm.RowCount = 3;
            this.m_tableLayoutPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelForm.Size = new System.Drawing.Size(281, 139);
            this.m_tableLayoutPanelForm.TabIndex = 6;
            // 
            // m_tableLayoutPanelUnits
            // 
            this.m_tableLayoutPanelUnits.ColumnCount = 2;
            this.m_tableLayoutPanelUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelUnits.Controls.Add(this.m_labelControlUnitSet, 0, 0);
            this.m_tableLayoutPanelUnits.Controls.Add(this.m_imageComboBoxEditUnitSet, 1, 0);
            this.m_tableLayoutPanelUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelUnits.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelUnits.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelUnits.Name = nameof(m_tableLayoutPanelUnits);
            this.m_tableLayoutPanelUnits.RowCount = 1;
            this.m_tableLayoutPanelUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelUnits.Size = new System.Drawing.Size(261, 28);
            this.m_tableLayoutPanelUnits.TabIndex = 0;
            // 
            // m_imageComboBoxEditUnitSet
            // 
            this.m_imageComboBoxEditUnitSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_imageComboBoxEditUnitSet.Location = new System.Drawing.Point(51, 3);
            this.m_imageComboBoxEditUnitSet.Name = nameof(m_imageComboBoxEditUnitSet);
            this.m_imageComboBoxEditUnitSet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditUnitSet.Size = new System.Drawing.Size(207, 20);
            this.m_imageComboBoxEditUnitSet.TabIndex = 2;
            this.m_imageComboBoxEditUnitSet.SelectedValueChanged += new System.EventHandler(this.OnComboBoxEditUnitSetOnSelectedValueChanged);
            // 
            // m_tableLayoutPanelButton
            // 
            this.m_tableLayoutPanelButton.ColumnCount = 3;
            this.m_tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButton.Controls.Add(this.m_simpleButtonOk, 1, 0);
            this.m_tableLayoutPanelButton.Controls.Add(this.m_simpleButtonCancel, 2, 0);
            this.m_tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelButton.Location = new System.Drawing.Point(10, 99);
            this.m_tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelButton.Name = nameof(m_tableLayoutPanelButton);
            this.m_tableLayoutPanelButton.RowCount = 1;
            this.m_tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButton.Size = new System.Drawing.Size(261, 30);
            this.m_tableLayoutPanelButton.TabIndex = 1;
            // 
            // InitializeWithUnitSetDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(281, 139);
            this.Controls.Add(this.m_tableLayoutPanelForm);
            this.Name = nameof(InitializeWithUnitSetDialog);
            this.Text = "@ConfiguratorWinforms.UnitSetDialogCaption";
            this.Load += new System.EventHandler(this.OnInitializeWithUnitSetDialogLoad);
            this.m_tableLayoutPanelForm.ResumeLayout(false);
            this.m_tableLayoutPanelUnits.ResumeLayout(false);
            this.m_tableLayoutPanelUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUnitSet.Properties)).EndInit();
            this.m_tableLayoutPanelButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
		private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
		private DevExpress.XtraEditors.LabelControl m_labelControlUnitSet;
		private DevExpress.XtraEditors.LabelControl m_labelControlComment;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelForm;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelUnits;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButton;
		private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditUnitSet;
	}
}
