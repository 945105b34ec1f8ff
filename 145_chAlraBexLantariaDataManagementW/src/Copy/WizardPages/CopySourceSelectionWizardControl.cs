/*
 * Builds the page's controls: a table layout with a radio-styled "Create new copy job" option
 * across the top row and the source list beneath it, spanning columns one and two. Dispose
 * releases the designer's component container before the base cleanup.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Winform.Copy.WizardPages
{
    partial class CopySourceSelectionWizardControl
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
            this.m_radioButtonWithTooltipList = new Lantaria.Controls.RadioButtonWithTooltipList();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioButtonCreateNewCopy = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioButtonCreateNewCopy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_radioButtonWithTooltipList
            // 
            this.m_radioButtonWithTooltipList.AutoSize = true;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_radioButtonWithTooltipList, 2);
            this.m_radioButtonWithTooltipList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_radioButtonWithTooltipList.Location = new System.Drawing.Point(23, 29);
            this.m_radioButtonWithTooltipList.Name = "m_radioButtonWithTooltipList";
            this.m_radioButtonWithTooltipList.Size = new System.Drawing.Size(514, 268);
            this.m_radioButtonWithTooltipList.TabIndex = 1;
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_radioButtonCreateNewCopy, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_radioButtonWithTooltipList, 1, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(540, 300);
            this.m_tableLayoutPanelMain.TabIndex = 2;
            // 
            // m_radioButtonCreateNewCopy
            // 
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_radioButtonCreateNewCopy, 3);
            this.m_radioButtonCreateNewCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_radioButtonCreateNewCopy.EditValue = true;
            this.m_radioButtonCreateNewCopy.Location = new System.Drawing.Point(3, 3);
            this.m_radioButtonCreateNewCopy.Name = "m_radioButtonCreateNewCopy";
            this.m_radioButtonCreateNewCopy.Properties.Caption = "Create new copy job";
            this.m_radioButtonCreateNewCopy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_radioButtonCreateNewCopy.Properties.RadioGroupIndex = 0;
            this.m_radioButtonCreateNewCopy.Size = new System.Drawing.Size(534, 20);
            this.m_radioButtonCreateNewCopy.TabIndex = 7;
            // 
            // CopySourceSelectionWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "CopySourceSelectionWizardControl";
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioButtonCreateNewCopy.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Lantaria.Controls.RadioButtonWithTooltipList m_radioButtonWithTooltipList;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        /// <summary>
        /// Drawn as a radio in group 0 and checked at start through EditValue true. The page logic
        /// checks it again when a source row is checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit m_radioButtonCreateNewCopy;
    }
}
