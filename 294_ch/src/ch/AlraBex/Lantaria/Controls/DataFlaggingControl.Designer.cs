using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    partial class DataFlaggingControl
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_tablePaneFlagOptions = new System.Windows.Forms.TableLayoutPanel();
            this.m_nodeSelectionControl = new ch.AlraBex.Lantaria.Controls.NodeSelectionControl();
            this.m_groupSeverities = new DevExpress.XtraEditors.GroupControl();
            this.m_RadioGroupSeverities = new DevExpress.XtraEditors.RadioGroup();
            this.m_tablePaneSeveritiesList = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkboxSeverity4 = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkboxSeverity3 = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkboxSeverity2 = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkboxSeverity1 = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkboxSeverity0 = new DevExpress.XtraEditors.CheckEdit();
            this.m_tablePaneMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioBtFlag = new System.Windows.Forms.RadioButton();
            this.m_radioBt_NotFlag = new System.Windows.Forms.RadioButton();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEdit)).BeginInit();
            this.m_tablePaneFlagOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupSeverities)).BeginInit();
            this.m_groupSeverities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioGroupSeverities.Properties)).BeginInit();
            this.m_RadioGroupSeverities.SuspendLayout();
            this.m_tablePaneSeveritiesList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity0.Properties)).BeginInit();
            this.m_tablePaneMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_repositoryItemCheckEdit
            // 
            this.m_repositoryItemCheckEdit.AutoHeight = false;
            this.m_repositoryItemCheckEdit.Caption = "Check";
            this.m_repositoryItemCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_repositoryItemCheckEdit.Name = "m_repositoryItemCheckEdit";
            // 
            // m_tablePaneFlagOptions
            // 
            this.m_tablePaneFlagOptions.AutoSize = true;
            this.m_tablePaneFlagOptions.ColumnCount = 1;
            this.m_tablePaneFlagOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tablePaneFlagOptions.Controls.Add(this.m_nodeSelectionControl, 0, 1);
            this.m_tablePaneFlagOptions.Controls.Add(this.m_groupSeverities, 0, 0);
            this.m_tablePaneFlagOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tablePaneFlagOptions.Enabled = false;
            this.m_tablePaneFlagOptions.Location = new System.Drawing.Point(3, 49);
            this.m_tablePaneFlagOptions.Name = "m_tablePaneFlagOptions";
            this.m_tablePaneFlagOptions.RowCount = 2;
            this.m_tablePaneFlagOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tablePaneFlagOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tablePaneFlagOptions.Size = new System.Drawing.Size(534, 248);
            this.m_tablePaneFlagOptions.TabIndex = 1;
            // 
            // m_nodeSelectionControl
            // 
            this.m_nodeSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nodeSelectionControl.Location = new System.Drawing.Point(0, 51);
            this.m_nodeSelectionControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_nodeSelectionControl.Name = "m_nodeSelectionControl";
            this.m_nodeSelectionControl.ShowSelectedOnly = false;
            this.m_nodeSelectionControl.ShowSystemData = false;
            this.m_nodeSelectionControl.Size = new System.Drawing.Size(534, 197);
            this.m_nodeSelectionControl.TabIndex = 1;
            // 
            // m_groupSeverities
            // 
            this.m_groupSeverities.Controls.Add(this.m_RadioGroupSeverities);
            this.m_groupSeverities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupSeverities.Location = new System.Drawing.Point(3, 3);
            this.m_groupSeverities.Name = "m_groupSeverities";
            this.m_groupSeverities.Size = new System.Drawing.Size(528, 45);
            this.m_groupSeverities.TabIndex = 3;
            this.m_groupSeverities.Text = "Severities";
            // 
            // m_RadioGroupSeverities
            // 
            this.m_RadioGroupSeverities.AutoSizeInLayoutControl = true;
            this.m_RadioGroupSeverities.Controls.Add(this.m_tablePaneSeveritiesList);
            this.m_RadioGroupSeverities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_RadioGroupSeverities.Location = new System.Drawing.Point(2, 20);
            this.m_RadioGroupSeverities.Name = "m_RadioGroupSeverities";
            this.m_RadioGroupSeverities.Size = new System.Drawing.Size(524, 23);
            this.m_RadioGroupSeverities.TabIndex = 2;
            this.m_RadioGroupSeverities.TabStop = false;
            // 
            // m_tablePaneSeveritiesList
            // 
            this.m_tablePaneSeveritiesList.AutoSize = true;
            this.m_tablePaneSeveritiesList.ColumnCount = 5;
            this.m_tablePaneSeveritiesList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tablePaneSeveritiesList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tablePaneSeveritiesList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tablePaneSeveritiesList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tablePaneSeveritiesList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tablePaneSeveritiesList.Controls.Add(this.m_checkboxSeverity4, 4, 0);
            this.m_tablePaneSeveritiesList.Controls.Add(this.m_checkboxSeverity3, 3, 0);
            this.m_tablePaneSeveritiesList.Controls.Add(this.m_checkboxSeverity2, 2, 0);
            this.m_tablePaneSeveritiesList.Controls.Add(this.m_checkboxSeverity1, 1, 0);
            this.m_tablePaneSeveritiesList.Controls.Add(this.m_checkboxSeverity0, 0, 0);
            this.m_tablePaneSeveritiesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tablePaneSeveritiesList.Location = new System.Drawing.Point(0, 0);
            this.m_tablePaneSeveritiesList.Name = "m_tablePaneSeveritiesList";
            this.m_tablePaneSeveritiesList.RowCount = 1;
            this.m_tablePaneSeveritiesList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tablePaneSeveritiesList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.m_tablePaneSeveritiesList.Size = new System.Drawing.Size(524, 23);
            this.m_tablePaneSeveritiesList.TabIndex = 0;
            // 
            // m_checkboxSeverity4
            // 
            this.m_checkboxSeverity4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkboxSeverity4.Location = new System.Drawing.Point(419, 3);
            this.m_checkboxSeverity4.Name = "m_checkboxSeverity4";
            this.m_checkboxSeverity4.Properties.Caption = "4";
            this.m_checkboxSeverity4.Size = new System.Drawing.Size(102, 17);
            this.m_checkboxSeverity4.TabIndex = 4;
            // 
            // m_checkboxSeverity3
            // 
            this.m_checkboxSeverity3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkboxSeverity3.Location = new System.Drawing.Point(315, 3);
            this.m_checkboxSeverity3.Name = "m_checkboxSeverity3";
            this.m_checkboxSeverity3.Properties.Caption = "3";
            this.m_checkboxSeverity3.Size = new System.Drawing.Size(98, 17);
            this.m_checkboxSeverity3.TabIndex = 3;
            // 
            // m_checkboxSeverity2
            // 
            this.m_checkboxSeverity2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkboxSeverity2.Location = new System.Drawing.Point(211, 3);
            this.m_checkboxSeverity2.Name = "m_checkboxSeverity2";
            this.m_checkboxSeverity2.Properties.Caption = "2";
            this.m_checkboxSeverity2.Size = new System.Drawing.Size(98, 17);
            this.m_checkboxSeverity2.TabIndex = 2;
            // 
            // m_checkboxSeverity1
            // 
            this.m_checkboxSeverity1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkboxSeverity1.Location = new System.Drawing.Point(107, 3);
            this.m_checkboxSeverity1.Name = "m_checkboxSeverity1";
            this.m_checkboxSeverity1.Properties.Caption = "1";
            this.m_checkboxSeverity1.Size = new System.Drawing.Size(98, 17);
            this.m_checkboxSeverity1.TabIndex = 1;
            // 
            // m_checkboxSeverity0
            // 
            this.m_checkboxSeverity0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkboxSeverity0.Location = new System.Drawing.Point(3, 3);
            this.m_checkboxSeverity0.Name = "m_checkboxSeverity0";
            this.m_checkboxSeverity0.Properties.Caption = "0";
            this.m_checkboxSeverity0.Size = new System.Drawing.Size(98, 17);
            this.m_checkboxSeverity0.TabIndex = 0;
            // 
            // m_tablePaneMain
            // 
            this.m_tablePaneMain.ColumnCount = 1;
            this.m_tablePaneMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tablePaneMain.Controls.Add(this.m_radioBtFlag, 0, 1);
            this.m_tablePaneMain.Controls.Add(this.m_tablePaneFlagOptions, 0, 2);
            this.m_tablePaneMain.Controls.Add(this.m_radioBt_NotFlag, 0, 0);
            this.m_tablePaneMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tablePaneMain.Location = new System.Drawing.Point(0, 0);
            this.m_tablePaneMain.Name = "m_tablePaneMain";
            this.m_tablePaneMain.RowCount = 3;
            this.m_tablePaneMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tablePaneMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tablePaneMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tablePaneMain.Size = new System.Drawing.Size(540, 300);
            this.m_tablePaneMain.TabIndex = 2;
            // 
            // m_radioBtFlag
            // 
            this.m_radioBtFlag.AutoSize = true;
            this.m_radioBtFlag.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_radioBtFlag.Location = new System.Drawing.Point(3, 26);
            this.m_radioBtFlag.Name = "m_radioBtFlag";
            this.m_radioBtFlag.Size = new System.Drawing.Size(207, 17);
            this.m_radioBtFlag.TabIndex = 3;
            this.m_radioBtFlag.Text = "Flag Data";
            this.m_radioBtFlag.UseVisualStyleBackColor = true;
            // 
            // m_radioBt_NotFlag
            // 
            this.m_radioBt_NotFlag.AutoSize = true;
            this.m_radioBt_NotFlag.Checked = true;
            this.m_radioBt_NotFlag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_radioBt_NotFlag.Location = new System.Drawing.Point(3, 3);
            this.m_radioBt_NotFlag.Name = "m_radioBt_NotFlag";
            this.m_radioBt_NotFlag.Size = new System.Drawing.Size(534, 17);
            this.m_radioBt_NotFlag.TabIndex = 2;
            this.m_radioBt_NotFlag.TabStop = true;
            this.m_radioBt_NotFlag.Text = "Do Not Flag";
            this.m_radioBt_NotFlag.UseVisualStyleBackColor = true;
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // DataFlaggingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tablePaneMain);
            this.Name = "DataFlaggingControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEdit)).EndInit();
            this.m_tablePaneFlagOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupSeverities)).EndInit();
            this.m_groupSeverities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_RadioGroupSeverities.Properties)).EndInit();
            this.m_RadioGroupSeverities.ResumeLayout(false);
            this.m_RadioGroupSeverities.PerformLayout();
            this.m_tablePaneSeveritiesList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkboxSeverity0.Properties)).EndInit();
            this.m_tablePaneMain.ResumeLayout(false);
            this.m_tablePaneMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repositoryItemCheckEdit;
        private TableLayoutPanel m_tablePaneFlagOptions;
        private NodeSelectionControl m_nodeSelectionControl;
        private DevExpress.XtraEditors.RadioGroup m_RadioGroupSeverities;
        private TableLayoutPanel m_tablePaneSeveritiesList;
        private DevExpress.XtraEditors.CheckEdit m_checkboxSeverity4;
        private DevExpress.XtraEditors.CheckEdit m_checkboxSeverity3;
        private DevExpress.XtraEditors.CheckEdit m_checkboxSeverity2;
        private DevExpress.XtraEditors.CheckEdit m_checkboxSeverity1;
        private DevExpress.XtraEditors.CheckEdit m_checkboxSeverity0;
        private TableLayoutPanel m_tablePaneMain;
        private RadioButton m_radioBtFlag;
        private RadioButton m_radioBt_NotFlag;
        private DevExpress.XtraEditors.GroupControl m_groupSeverities;
        private ErrorProvider m_errorProvider;
    }
}
