using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    partial class ImportFeedbackWizardControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFeedbackWizardControl));
            this.m_resultControl = new ResultControl();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_progressBarControlValidation = new DevExpress.XtraEditors.ProgressBarControl();
            this.m_labelControlProgressText = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_progressBarControlValidation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_resultControl
            // 
            this.m_resultControl.Description = "";
            this.m_resultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_resultControl.Location = new System.Drawing.Point(3, 46);
            this.m_resultControl.Name = "m_resultControl";
            this.m_resultControl.Size = new System.Drawing.Size(534, 251);
            this.m_resultControl.TabIndex = 0;
            this.m_resultControl.Visible = false;
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.Controls.Add(this.m_resultControl, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_progressBarControlValidation, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlProgressText, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(540, 300);
            this.m_tableLayoutPanelMain.TabIndex = 1;
            // 
            // m_progressBarControlValidation
            // 
            this.m_progressBarControlValidation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_progressBarControlValidation.Location = new System.Drawing.Point(3, 22);
            this.m_progressBarControlValidation.Name = "m_progressBarControlValidation";
            this.m_progressBarControlValidation.Size = new System.Drawing.Size(534, 18);
            this.m_progressBarControlValidation.TabIndex = 1;
            // 
            // m_labelControlProgressText
            // 
            this.m_labelControlProgressText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_labelControlProgressText.Location = new System.Drawing.Point(3, 3);
            this.m_labelControlProgressText.Name = "m_labelControlProgressText";
            this.m_labelControlProgressText.Size = new System.Drawing.Size(0, 13);
            this.m_labelControlProgressText.TabIndex = 2;
            // 
            // ImportFeedbackWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.LongDescriptionText = "";
            this.Name = "ImportFeedbackWizardControl";
            this.ShortDescriptionText = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.ImportValidationWizardPage_Description;
            this.Title = global::ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.ImportValidationWizardPage_Description;
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_progressBarControlValidation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ResultControl m_resultControl;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.ProgressBarControl m_progressBarControlValidation;
        private DevExpress.XtraEditors.LabelControl m_labelControlProgressText;
    }
}
