namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade
{
    partial class FirmwareUpgradePane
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
            this.components = new System.ComponentModel.Container();
            this.m_pnlUp = new System.Windows.Forms.Panel();
            this.m_lblFiles = new System.Windows.Forms.Label();
            this.m_btnRemoveFile = new Nevron.UI.WinForm.Controls.NButton();
            this.m_btnAddFile = new Nevron.UI.WinForm.Controls.NButton();
            this.m_lstFiles = new Nevron.UI.WinForm.Controls.NListView();
            this.m_colFile = new System.Windows.Forms.ColumnHeader();
            this.m_colTarget = new System.Windows.Forms.ColumnHeader();
            this.m_colVersion = new System.Windows.Forms.ColumnHeader();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlDown = new System.Windows.Forms.Panel();
            this.m_lstCardVersions = new Nevron.UI.WinForm.Controls.NListView();
            this.m_colComponent = new System.Windows.Forms.ColumnHeader();
            this.m_colCurrentVersion = new System.Windows.Forms.ColumnHeader();
            this.m_colUpgradedVersion = new System.Windows.Forms.ColumnHeader();
            this.m_lblCardVersons = new System.Windows.Forms.Label();
            this.m_pnlUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.m_table.SuspendLayout();
            this.m_pnlDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlUp
            // 
            this.m_pnlUp.Controls.Add(this.m_lblFiles);
            this.m_pnlUp.Controls.Add(this.m_btnRemoveFile);
            this.m_pnlUp.Controls.Add(this.m_btnAddFile);
            this.m_pnlUp.Controls.Add(this.m_lstFiles);
            this.m_pnlUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlUp.Location = new System.Drawing.Point(3, 3);
            this.m_pnlUp.Name = "m_pnlUp";
            this.m_pnlUp.Size = new System.Drawing.Size(688, 294);
            this.m_pnlUp.TabIndex = 0;
            // 
            // m_lblFiles
            // 
            this.m_lblFiles.AutoSize = true;
            this.m_lblFiles.Location = new System.Drawing.Point(13, 17);
            this.m_lblFiles.Name = "m_lblFiles";
            this.m_lblFiles.Size = new System.Drawing.Size(76, 13);
            this.m_lblFiles.TabIndex = 3;
            this.m_lblFiles.Text = "Files:";
            // 
            // m_btnRemoveFile
            // 
            this.m_btnRemoveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRemoveFile.Enabled = false;
            this.m_btnRemoveFile.Location = new System.Drawing.Point(595, 257);
            this.m_btnRemoveFile.Name = "m_btnRemoveFile";
            this.m_btnRemoveFile.Size = new System.Drawing.Size(75, 23);
            this.m_btnRemoveFile.TabIndex = 2;
            this.m_btnRemoveFile.Text = "Remove";
            this.m_btnRemoveFile.Click += new System.EventHandler(this.OnRemoveFileClick);
            // 
            // m_btnAddFile
            // 
            this.m_btnAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnAddFile.Location = new System.Drawing.Point(514, 257);
            this.m_btnAddFile.Name = "m_btnAddFile";
            this.m_btnAddFile.Size = new System.Drawing.Size(75, 23);
            this.m_btnAddFile.TabIndex = 1;
            this.m_btnAddFile.Text = "Add";
            this.m_btnAddFile.Click += new System.EventHandler(this.OnAddFileClick);
            // 
            // m_lstFiles
            // 
            this.m_lstFiles.AlternateRowColorBackColor = System.Drawing.Color.Empty;
            this.m_lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colFile,
            this.m_colTarget,
            this.m_colVersion});
            this.m_lstFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstFiles.FullRowSelect = true;
            this.m_lstFiles.Location = new System.Drawing.Point(16, 33);
            this.m_lstFiles.Name = "m_lstFiles";
            this.m_lstFiles.Size = new System.Drawing.Size(654, 218);
            this.m_lstFiles.TabIndex = 0;
            this.m_lstFiles.UseCompatibleStateImageBehavior = false;
            this.m_lstFiles.View = System.Windows.Forms.View.Details;
            this.m_lstFiles.SelectedIndexChanged += new System.EventHandler(this.OnFilesListSelectedIndexChanged);
            this.m_lstFiles.Validating += new System.ComponentModel.CancelEventHandler(this.OnFilesListValidating);
            // 
            // m_colFile
            // 
            this.m_colFile.Text = "File";
            this.m_colFile.Width = 250;
            // 
            // m_colTarget
            // 
            this.m_colTarget.Text = "Target";
            this.m_colTarget.Width = 120;
            // 
            // m_colVersion
            // 
            this.m_colVersion.Text = "Version";
            this.m_colVersion.Width = 100;
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_table
            // 
            this.m_table.ColumnCount = 1;
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_table.Controls.Add(this.m_pnlUp, 0, 0);
            this.m_table.Controls.Add(this.m_pnlDown, 0, 1);
            this.m_table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_table.Location = new System.Drawing.Point(0, 0);
            this.m_table.Name = "m_table";
            this.m_table.RowCount = 2;
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_table.Size = new System.Drawing.Size(694, 600);
            this.m_table.TabIndex = 1;
            // 
            // m_pnlDown
            // 
            this.m_pnlDown.Controls.Add(this.m_lstCardVersions);
            this.m_pnlDown.Controls.Add(this.m_lblCardVersons);
            this.m_pnlDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlDown.Location = new System.Drawing.Point(3, 303);
            this.m_pnlDown.Name = "m_pnlDown";
            this.m_pnlDown.Size = new System.Drawing.Size(688, 294);
            this.m_pnlDown.TabIndex = 1;
            // 
            // m_lstCardVersions
            // 
            this.m_lstCardVersions.AlternateRowColorBackColor = System.Drawing.Color.Empty;
            this.m_lstCardVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstCardVersions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_lstCardVersions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colComponent,
            this.m_colCurrentVersion,
            this.m_colUpgradedVersion});
            this.m_lstCardVersions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstCardVersions.FullRowSelect = true;
            this.m_lstCardVersions.Location = new System.Drawing.Point(16, 33);
            this.m_lstCardVersions.Name = "m_lstCardVersions";
            this.m_lstCardVersions.Size = new System.Drawing.Size(654, 246);
            this.m_lstCardVersions.TabIndex = 5;
            this.m_lstCardVersions.UseCompatibleStateImageBehavior = false;
            this.m_lstCardVersions.View = System.Windows.Forms.View.Details;
            // 
            // m_colComponent
            // 
            this.m_colComponent.Text = "Component";
            this.m_colComponent.Width = 150;
            // 
            // m_colCurrentVersion
            // 
            this.m_colCurrentVersion.Text = "CurrentVersion";
            this.m_colCurrentVersion.Width = 150;
            // 
            // m_colUpgradedVersion
            // 
            this.m_colUpgradedVersion.Text = "UpgradedVersion";
            this.m_colUpgradedVersion.Width = 150;
            // 
            // m_lblCardVersons
            // 
            this.m_lblCardVersons.AutoSize = true;
            this.m_lblCardVersons.Location = new System.Drawing.Point(13, 17);
            this.m_lblCardVersons.Name = "m_lblCardVersons";
            this.m_lblCardVersons.Size = new System.Drawing.Size(85, 13);
            this.m_lblCardVersons.TabIndex = 4;
            this.m_lblCardVersons.Text = "CardVersions:";
            // 
            // FirmwareUpgradePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_table);
            this.Name = "FirmwareUpgradePane";
            this.Size = new System.Drawing.Size(694, 600);
            this.m_pnlUp.ResumeLayout(false);
            this.m_pnlUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.m_table.ResumeLayout(false);
            this.m_pnlDown.ResumeLayout(false);
            this.m_pnlDown.PerformLayout();
            this.ResumeLayout(false);

        }

        private Nevron.UI.WinForm.Controls.NListView m_lstFiles;
        private System.Windows.Forms.Label m_lblFiles;
        private Nevron.UI.WinForm.Controls.NButton m_btnRemoveFile;
        private Nevron.UI.WinForm.Controls.NButton m_btnAddFile;
        private System.Windows.Forms.ColumnHeader m_colFile;
        private System.Windows.Forms.ColumnHeader m_colTarget;
        private System.Windows.Forms.ColumnHeader m_colVersion;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
        private System.Windows.Forms.TableLayoutPanel m_table;
        private System.Windows.Forms.Panel m_pnlUp;
        private System.Windows.Forms.Panel m_pnlDown;
        private Nevron.UI.WinForm.Controls.NListView m_lstCardVersions;
        private System.Windows.Forms.Label m_lblCardVersons;
        private System.Windows.Forms.ColumnHeader m_colComponent;
        private System.Windows.Forms.ColumnHeader m_colCurrentVersion;
        private System.Windows.Forms.ColumnHeader m_colUpgradedVersion;
        #endregion
    }
}
