/*
 * Lays out the waveform pane as one table row: a left-anchored Baseline label in an auto-sized
 * column, the baseline image combo box docked in a fixed 110-pixel column, and a stretching filler
 * column, with the pane auto-sizing to this table.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
	partial class WaveformPlotGeneralPropertiesPane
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
			// Managed cleanup of the container runs only when disposing explicitly.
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
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
			this.m_tableLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditBaseline.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.AutoSize = true;
			this.m_tableLayoutPanelMain.ColumnCount = 3;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_imageComboBoxEditBaseline, 1, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlBaseline, 0, 0);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 1;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(400, 26);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_imageComboBoxEditBaseline
			// 
			this.m_imageComboBoxEditBaseline.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_imageComboBoxEditBaseline.Location = new System.Drawing.Point(52, 3);
			this.m_imageComboBoxEditBaseline.Name = "m_imageComboBoxEditBaseline";
			this.m_imageComboBoxEditBaseline.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_imageComboBoxEditBaseline.Size = new System.Drawing.Size(104, 20);
			this.m_imageComboBoxEditBaseline.TabIndex = 1;
			// 
			// m_labelControlBaseline
			// 
			this.m_labelControlBaseline.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlBaseline.Location = new System.Drawing.Point(3, 6);
			this.m_labelControlBaseline.Name = "m_labelControlBaseline";
			this.m_labelControlBaseline.Size = new System.Drawing.Size(43, 13);
			this.m_labelControlBaseline.TabIndex = 0;
			this.m_labelControlBaseline.Text = "Baseline:";
			// 
			// WaveformPlotGeneralPropertiesPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "WaveformPlotGeneralPropertiesPane";
			this.Size = new System.Drawing.Size(400, 26);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditBaseline.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.LabelControl m_labelControlBaseline;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditBaseline;
	}
}
