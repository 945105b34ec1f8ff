using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Panes
{
    partial class OpcServerPane
    {
        #region Designer Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpInformation;
        private System.Windows.Forms.TableLayoutPanel m_tableInformation;
        private System.Windows.Forms.Label m_lblLiveDataAccessApplicationId;
        private System.Windows.Forms.Label m_lblHistoricalDataAccessApplicationId;
        private System.Windows.Forms.Label m_lblApplicationName;
        private System.Windows.Forms.Label m_lblLiveDataAccessApplicationIdValue;
        private System.Windows.Forms.Label m_lblHistoricalDataAccessApplicationIdValue;
        private System.Windows.Forms.Label m_lblApplicationNameValue;
        private System.Windows.Forms.Label m_lblOpcServerName;
        private System.Windows.Forms.Label m_lblOpcServerNameValue;
        private System.Windows.Forms.Label m_lblDatabaseFile;
        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.Label m_lblStatusValue;
        private System.Windows.Forms.Label m_lblDatabaseFileValue;

        #endregion

        #region IDisposable Override

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_lblDatabaseFileValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpInformation = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tableInformation = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblStatusValue = new System.Windows.Forms.Label();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_lblDatabaseFile = new System.Windows.Forms.Label();
            this.m_lblOpcServerNameValue = new System.Windows.Forms.Label();
            this.m_lblOpcServerName = new System.Windows.Forms.Label();
            this.m_lblLiveDataAccessApplicationId = new System.Windows.Forms.Label();
            this.m_lblHistoricalDataAccessApplicationId = new System.Windows.Forms.Label();
            this.m_lblApplicationName = new System.Windows.Forms.Label();
            this.m_lblLiveDataAccessApplicationIdValue = new System.Windows.Forms.Label();
            this.m_lblHistoricalDataAccessApplicationIdValue = new System.Windows.Forms.Label();
            this.m_lblApplicationNameValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_grpInformation.SuspendLayout();
            this.m_tableInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblDatabaseFileValue
            // 
            this.m_lblDatabaseFileValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDatabaseFileValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.m_lblDatabaseFileValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblDatabaseFileValue.Location = new System.Drawing.Point(109, 72);
            this.m_lblDatabaseFileValue.Name = "m_lblDatabaseFileValue";
            this.m_lblDatabaseFileValue.Size = new System.Drawing.Size(240, 24);
            this.m_lblDatabaseFileValue.TabIndex = 15;
            this.m_lblDatabaseFileValue.Text = "m_lblDatabaseFile";
            this.m_lblDatabaseFileValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_grpInformation, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(714, 282);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_grpInformation
            // 
            this.m_grpInformation.Controls.Add(this.m_tableInformation);
            this.m_grpInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpInformation.Location = new System.Drawing.Point(3, 3);
            this.m_grpInformation.Name = "m_grpInformation";
            this.m_grpInformation.Size = new System.Drawing.Size(708, 93);
            this.m_grpInformation.TabIndex = 1;
            this.m_grpInformation.TabStop = false;
            this.m_grpInformation.Text = "m_grpInformation";
            // 
            // m_tableInformation
            // 
            this.m_tableInformation.ColumnCount = 4;
            this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableInformation.Controls.Add(this.m_lblStatusValue, 3, 2);
            this.m_tableInformation.Controls.Add(this.m_lblStatus, 2, 2);
            this.m_tableInformation.Controls.Add(this.m_lblDatabaseFileValue, 1, 2);
            this.m_tableInformation.Controls.Add(this.m_lblDatabaseFile, 0, 2);
            this.m_tableInformation.Controls.Add(this.m_lblOpcServerNameValue, 3, 1);
            this.m_tableInformation.Controls.Add(this.m_lblOpcServerName, 2, 1);
            this.m_tableInformation.Controls.Add(this.m_lblLiveDataAccessApplicationId, 0, 0);
            this.m_tableInformation.Controls.Add(this.m_lblHistoricalDataAccessApplicationId, 0, 1);
            this.m_tableInformation.Controls.Add(this.m_lblApplicationName, 2, 0);
            this.m_tableInformation.Controls.Add(this.m_lblLiveDataAccessApplicationIdValue, 1, 0);
            this.m_tableInformation.Controls.Add(this.m_lblHistoricalDataAccessApplicationIdValue, 1, 1);
            this.m_tableInformation.Controls.Add(this.m_lblApplicationNameValue, 3, 0);
            this.m_tableInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableInformation.Location = new System.Drawing.Point(3, 16);
            this.m_tableInformation.Name = "m_tableInformation";
            this.m_tableInformation.RowCount = 4;
            this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableInformation.Size = new System.Drawing.Size(702, 50);
            this.m_tableInformation.TabIndex = 0;
            // 
            // m_lblStatusValue
            // 
            this.m_lblStatusValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblStatusValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.m_lblStatusValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblStatusValue.Location = new System.Drawing.Point(458, 48);
            this.m_lblStatusValue.Name = "m_lblStatusValue";
            this.m_lblStatusValue.Size = new System.Drawing.Size(241, 24);
            this.m_lblStatusValue.TabIndex = 17;
            this.m_lblStatusValue.Text = "m_lblStatus";
            this.m_lblStatusValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblStatus.Location = new System.Drawing.Point(355, 48);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(97, 24);
            this.m_lblStatus.TabIndex = 16;
            this.m_lblStatus.Text = "m_lblStatus";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDatabaseFile
            // 
            this.m_lblDatabaseFile.AutoSize = true;
            this.m_lblDatabaseFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDatabaseFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblDatabaseFile.Location = new System.Drawing.Point(3, 72);
            this.m_lblDatabaseFile.Name = "m_lblDatabaseFile";
            this.m_lblDatabaseFile.Size = new System.Drawing.Size(100, 24);
            this.m_lblDatabaseFile.TabIndex = 14;
            this.m_lblDatabaseFile.Text = "m_lblDatabaseFile";
            this.m_lblDatabaseFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblOpcServerNameValue
            // 
            this.m_lblOpcServerNameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblOpcServerNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.m_lblOpcServerNameValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblOpcServerNameValue.Location = new System.Drawing.Point(458, 24);
            this.m_lblOpcServerNameValue.Name = "m_lblOpcServerNameValue";
            this.m_lblOpcServerNameValue.Size = new System.Drawing.Size(241, 24);
            this.m_lblOpcServerNameValue.TabIndex = 13;
            this.m_lblOpcServerNameValue.Text = "m_lblOpcServerName";
            this.m_lblOpcServerNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblOpcServerName
            // 
            this.m_lblOpcServerName.AutoSize = true;
            this.m_lblOpcServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblOpcServerName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblOpcServerName.Location = new System.Drawing.Point(355, 24);
            this.m_lblOpcServerName.Name = "m_lblOpcServerName";
            this.m_lblOpcServerName.Size = new System.Drawing.Size(97, 24);
            this.m_lblOpcServerName.TabIndex = 12;
            this.m_lblOpcServerName.Text = "m_lblOpcServerName";
            this.m_lblOpcServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLiveDataAccessApplicationId
            // 
            this.m_lblLiveDataAccessApplicationId.AutoSize = true;
            this.m_lblLiveDataAccessApplicationId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLiveDataAccessApplicationId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblLiveDataAccessApplicationId.Location = new System.Drawing.Point(3, 0);
            this.m_lblLiveDataAccessApplicationId.Name = "m_lblLiveDataAccessApplicationId";
            this.m_lblLiveDataAccessApplicationId.Size = new System.Drawing.Size(100, 24);
            this.m_lblLiveDataAccessApplicationId.TabIndex = 0;
            this.m_lblLiveDataAccessApplicationId.Text = "m_lblLiveDaApplicationId";
            this.m_lblLiveDataAccessApplicationId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblHistoricalDataAccessApplicationId
            // 
            this.m_lblHistoricalDataAccessApplicationId.AutoSize = true;
            this.m_lblHistoricalDataAccessApplicationId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblHistoricalDataAccessApplicationId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblHistoricalDataAccessApplicationId.Location = new System.Drawing.Point(3, 24);
            this.m_lblHistoricalDataAccessApplicationId.Name = "m_lblHistoricalDataAccessApplicationId";
            this.m_lblHistoricalDataAccessApplicationId.Size = new System.Drawing.Size(100, 24);
            this.m_lblHistoricalDataAccessApplicationId.TabIndex = 0;
            this.m_lblHistoricalDataAccessApplicationId.Text = "m_lblHistoricalDaApplicationId";
            this.m_lblHistoricalDataAccessApplicationId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblApplicationName
            // 
            this.m_lblApplicationName.AutoSize = true;
            this.m_lblApplicationName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblApplicationName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblApplicationName.Location = new System.Drawing.Point(355, 0);
            this.m_lblApplicationName.Name = "m_lblApplicationName";
            this.m_lblApplicationName.Size = new System.Drawing.Size(97, 24);
            this.m_lblApplicationName.TabIndex = 1;
            this.m_lblApplicationName.Text = "m_lblApplicationName";
            this.m_lblApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLiveDataAccessApplicationIdValue
            // 
            this.m_lblLiveDataAccessApplicationIdValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLiveDataAccessApplicationIdValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.m_lblLiveDataAccessApplicationIdValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblLiveDataAccessApplicationIdValue.Location = new System.Drawing.Point(109, 0);
            this.m_lblLiveDataAccessApplicationIdValue.Name = "m_lblLiveDataAccessApplicationIdValue";
            this.m_lblLiveDataAccessApplicationIdValue.Size = new System.Drawing.Size(240, 24);
            this.m_lblLiveDataAccessApplicationIdValue.TabIndex = 4;
            this.m_lblLiveDataAccessApplicationIdValue.Text = "m_lblLiveDataAccessApplicationId";
            this.m_lblLiveDataAccessApplicationIdValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblHistoricalDataAccessApplicationIdValue
            // 
            this.m_lblHistoricalDataAccessApplicationIdValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblHistoricalDataAccessApplicationIdValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.m_lblHistoricalDataAccessApplicationIdValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblHistoricalDataAccessApplicationIdValue.Location = new System.Drawing.Point(109, 24);
            this.m_lblHistoricalDataAccessApplicationIdValue.Name = "m_lblHistoricalDataAccessApplicationIdValue";
            this.m_lblHistoricalDataAccessApplicationIdValue.Size = new System.Drawing.Size(240, 24);
            this.m_lblHistoricalDataAccessApplicationIdValue.TabIndex = 4;
            this.m_lblHistoricalDataAccessApplicationIdValue.Text = "m_lblHistoricalDataAccessApplicationId";
            this.m_lblHistoricalDataAccessApplicationIdValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblApplicationNameValue
            // 
            this.m_lblApplicationNameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblApplicationNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.m_lblApplicationNameValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblApplicationNameValue.Location = new System.Drawing.Point(458, 0);
            this.m_lblApplicationNameValue.Name = "m_lblApplicationNameValue";
            this.m_lblApplicationNameValue.Size = new System.Drawing.Size(241, 24);
            this.m_lblApplicationNameValue.TabIndex = 5;
            this.m_lblApplicationNameValue.Text = "m_lblApplicationName";
            this.m_lblApplicationNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OpcServerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OpcServerPane";
            this.Size = new System.Drawing.Size(714, 282);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.m_grpInformation.ResumeLayout(false);
            this.m_tableInformation.ResumeLayout(false);
            this.m_tableInformation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
