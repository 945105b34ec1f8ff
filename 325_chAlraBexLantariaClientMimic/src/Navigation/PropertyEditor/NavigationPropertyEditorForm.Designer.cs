namespace ch.AlraBex.Lantaria.Client.Mimic.Navigation.PropertyEditor
{
    partial class NavigationPropertyEditorForm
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
            components = new System.ComponentModel.Container();
            m_imageList = new System.Windows.Forms.ImageList(components);
            m_btnCancel = new Nevron.UI.WinForm.Controls.NButton();
            m_btnOK = new Nevron.UI.WinForm.Controls.NButton();
            m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            m_btnRemoveLinks = new Nevron.UI.WinForm.Controls.NButton();
            m_label = new System.Windows.Forms.Label();
            m_tabControl = new Nevron.UI.WinForm.Controls.NTabControl();
            m_tabPageExternalFiles = new Nevron.UI.WinForm.Controls.NTabPage();
            m_fileLookup = new Nevron.UI.WinForm.Controls.NFileLookup();
            m_tabPageDocs = new Nevron.UI.WinForm.Controls.NTabPage();
            m_listDocs = new Nevron.UI.WinForm.Controls.NListBox();
            m_flowLayoutPanel.SuspendLayout();
            m_tabControl.SuspendLayout();
            m_tabPageExternalFiles.SuspendLayout();
            m_tabPageDocs.SuspendLayout();
            SuspendLayout();
            // 
            // m_imageList
            // 
            m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            m_imageList.ImageSize = new System.Drawing.Size(16, 16);
            m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_btnCancel
            // 
            m_btnCancel.Location = new System.Drawing.Point(269, 3);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new System.Drawing.Size(75, 23);
            m_btnCancel.TabIndex = 1;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.UseVisualStyleBackColor = false;
            m_btnCancel.Click += HandleCancelClick;
            // 
            // m_btnOK
            // 
            m_btnOK.Location = new System.Drawing.Point(188, 3);
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Size = new System.Drawing.Size(75, 23);
            m_btnOK.TabIndex = 0;
            m_btnOK.Text = "OK";
            m_btnOK.UseVisualStyleBackColor = false;
            m_btnOK.Click += HandleOkClick;
            // 
            // m_flowLayoutPanel
            // 
            m_flowLayoutPanel.Controls.Add(m_btnRemoveLinks);
            m_flowLayoutPanel.Controls.Add(m_btnCancel);
            m_flowLayoutPanel.Controls.Add(m_btnOK);
            m_flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            m_flowLayoutPanel.Location = new System.Drawing.Point(0, 311);
            m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            m_flowLayoutPanel.Size = new System.Drawing.Size(500, 38);
            m_flowLayoutPanel.TabIndex = 4;
            // 
            // m_btnRemoveLinks
            // 
            m_btnRemoveLinks.Location = new System.Drawing.Point(350, 3);
            m_btnRemoveLinks.Name = "m_btnRemoveLinks";
            m_btnRemoveLinks.Size = new System.Drawing.Size(147, 23);
            m_btnRemoveLinks.TabIndex = 2;
            m_btnRemoveLinks.Text = "Remove Links";
            m_btnRemoveLinks.UseVisualStyleBackColor = false;
            m_btnRemoveLinks.Click += HandleRemoveLinksClick;
            // 
            // m_label
            // 
            m_label.AutoSize = true;
            m_label.Dock = System.Windows.Forms.DockStyle.Top;
            m_label.Location = new System.Drawing.Point(0, 0);
            m_label.Name = "m_label";
            m_label.Size = new System.Drawing.Size(0, 13);
            m_label.TabIndex = 3;
            // 
            // m_tabControl
            // 
            m_tabControl.Controls.Add(m_tabPageExternalFiles);
            m_tabControl.Controls.Add(m_tabPageDocs);
            m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tabControl.Location = new System.Drawing.Point(0, 13);
            m_tabControl.Name = "m_tabControl";
            m_tabControl.Padding = new System.Windows.Forms.Padding(4, 29, 4, 4);
            m_tabControl.Selectable = true;
            m_tabControl.SelectedIndex = 0;
            m_tabControl.Size = new System.Drawing.Size(500, 298);
            m_tabControl.TabIndex = 5;
            // 
            // m_tabPageExternalFiles
            // 
            m_tabPageExternalFiles.Controls.Add(m_fileLookup);
            m_tabPageExternalFiles.Location = new System.Drawing.Point(4, 29);
            m_tabPageExternalFiles.Name = "m_tabPageExternalFiles";
            m_tabPageExternalFiles.Size = new System.Drawing.Size(492, 265);
            m_tabPageExternalFiles.TabIndex = 3;
            m_tabPageExternalFiles.Text = "External Files";
            // 
            // m_fileLookup
            // 
            m_fileLookup.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            m_fileLookup.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_fileLookup.Location = new System.Drawing.Point(3, 3);
            m_fileLookup.Name = "m_fileLookup";
            m_fileLookup.Size = new System.Drawing.Size(415, 24);
            m_fileLookup.TabIndex = 0;
            // 
            // m_tabPageDocs
            // 
            m_tabPageDocs.Controls.Add(m_listDocs);
            m_tabPageDocs.Location = new System.Drawing.Point(4, 29);
            m_tabPageDocs.Name = "m_tabPageDocs";
            m_tabPageDocs.Size = new System.Drawing.Size(492, 265);
            m_tabPageDocs.TabIndex = 1;
            m_tabPageDocs.Text = "Documents";
            // 
            // m_listDocs
            // 
            m_listDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            m_listDocs.Location = new System.Drawing.Point(0, 0);
            m_listDocs.Name = "m_listDocs";
            m_listDocs.Size = new System.Drawing.Size(492, 265);
            m_listDocs.TabIndex = 0;
            // 
            // NavigationPropertyEditorForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 349);
            Controls.Add(m_tabControl);
            Controls.Add(m_flowLayoutPanel);
            Controls.Add(m_label);
            Name = "NavigationPropertyEditorForm";
            Text = "Hyperlink Target Options";
            Load += OnNavigationPropertyEditorFormLoad;
            m_flowLayoutPanel.ResumeLayout(false);
            m_tabControl.ResumeLayout(false);
            m_tabPageExternalFiles.ResumeLayout(false);
            m_tabPageDocs.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ImageList m_imageList;
        private Nevron.UI.WinForm.Controls.NButton m_btnCancel;
        private Nevron.UI.WinForm.Controls.NButton m_btnOK;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanel;
        private System.Windows.Forms.Label m_label;
        private Nevron.UI.WinForm.Controls.NTabControl m_tabControl;
        private Nevron.UI.WinForm.Controls.NTabPage m_tabPageDocs;
        private Nevron.UI.WinForm.Controls.NListBox m_listDocs;
        private Nevron.UI.WinForm.Controls.NButton m_btnRemoveLinks;
        private Nevron.UI.WinForm.Controls.NTabPage m_tabPageExternalFiles;
        private Nevron.UI.WinForm.Controls.NFileLookup m_fileLookup;
        private ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.IMimicNavigationTarget m_editedValue;
    }
}
