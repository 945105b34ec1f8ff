using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    partial class DataReductionControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditDataReduction = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlDataReduction = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelInterval = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlInterval = new DevExpress.XtraEditors.LabelControl();
            this.m_durationControlInterval = new ch.AlraBex.Lantaria.Controls.DurationControl();
            this.m_tableLayoutPanelInstructions = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlInstructions = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlInstructionsError = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditMin = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditMax = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditFirst = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelInterval.SuspendLayout();
            this.m_tableLayoutPanelInstructions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditDataReduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFirst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditDataReduction, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlDataReduction, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelInterval, 1, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelInstructions, 1, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMin, 1, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMax, 1, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditFirst, 1, 5);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 6;
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_checkEditDataReduction
            // 
            this.m_checkEditDataReduction.Name = "m_checkEditDataReduction";
            this.m_checkEditDataReduction.TabIndex = 0;
            // 
            // m_labelControlDataReduction
            // 
            this.m_labelControlDataReduction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDataReduction.Name = "m_labelControlDataReduction";
            this.m_labelControlDataReduction.TabIndex = 1;
            this.m_labelControlDataReduction.Click += new System.EventHandler(this.OnLabelControlDataReductionClick);
            // 
            // m_tableLayoutPanelInterval
            // 
            this.m_tableLayoutPanelInterval.AutoSize = true;
            this.m_tableLayoutPanelInterval.ColumnCount = 2;
            this.m_tableLayoutPanelInterval.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelInterval.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelInterval.Controls.Add(this.m_labelControlInterval, 0, 0);
            this.m_tableLayoutPanelInterval.Controls.Add(this.m_durationControlInterval, 1, 0);
            this.m_tableLayoutPanelInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelInterval.Name = "m_tableLayoutPanelInterval";
            this.m_tableLayoutPanelInterval.RowCount = 1;
            this.m_tableLayoutPanelInterval.TabIndex = 2;
            // 
            // m_labelControlInterval
            // 
            this.m_labelControlInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlInterval.Name = "m_labelControlInterval";
            this.m_labelControlInterval.TabIndex = 0;
            // 
            // m_durationControlInterval
            // 
            this.m_durationControlInterval.Name = "m_durationControlInterval";
            this.m_durationControlInterval.TabIndex = 1;
            // 
            // m_tableLayoutPanelInstructions
            // 
            this.m_tableLayoutPanelInstructions.AutoSize = true;
            this.m_tableLayoutPanelInstructions.ColumnCount = 2;
            this.m_tableLayoutPanelInstructions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelInstructions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelInstructions.Controls.Add(this.m_labelControlInstructions, 0, 0);
            this.m_tableLayoutPanelInstructions.Controls.Add(this.m_labelControlInstructionsError, 1, 0);
            this.m_tableLayoutPanelInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelInstructions.Name = "m_tableLayoutPanelInstructions";
            this.m_tableLayoutPanelInstructions.RowCount = 1;
            this.m_tableLayoutPanelInstructions.TabIndex = 3;
            // 
            // m_labelControlInstructions
            // 
            this.m_labelControlInstructions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlInstructions.Name = "m_labelControlInstructions";
            this.m_labelControlInstructions.TabIndex = 0;
            // 
            // m_labelControlInstructionsError
            // 
            this.m_labelControlInstructionsError.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlInstructionsError.Name = "m_labelControlInstructionsError";
            this.m_labelControlInstructionsError.TabIndex = 1;
            this.m_labelControlInstructionsError.Visible = false;
            // 
            // m_checkEditMin
            // 
            this.m_checkEditMin.Name = "m_checkEditMin";
            this.m_checkEditMin.TabIndex = 4;
            // 
            // m_checkEditMax
            // 
            this.m_checkEditMax.Name = "m_checkEditMax";
            this.m_checkEditMax.TabIndex = 5;
            // 
            // m_checkEditFirst
            // 
            this.m_checkEditFirst.Name = "m_checkEditFirst";
            this.m_checkEditFirst.TabIndex = 6;
            // 
            // DataReductionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "DataReductionControl";
            this.Size = new System.Drawing.Size(400, 180);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditDataReduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFirst.Properties)).EndInit();
            this.m_tableLayoutPanelInstructions.ResumeLayout(false);
            this.m_tableLayoutPanelInstructions.PerformLayout();
            this.m_tableLayoutPanelInterval.ResumeLayout(false);
            this.m_tableLayoutPanelInterval.PerformLayout();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
