namespace ch.AlraBex.Lantaria.Client.Scope
{
    partial class ConfigurationViewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationViewControl));
            m_tlistConfigurationView = new DevExpress.XtraTreeList.TreeList();
            m_colNodeName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            m_treeImages = new DevExpress.Utils.ImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)m_tlistConfigurationView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_treeImages).BeginInit();
            SuspendLayout();
            // 
            // m_tlistConfigurationView
            // 
            m_tlistConfigurationView.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            m_tlistConfigurationView.Appearance.FocusedCell.Options.UseBackColor = true;
            m_tlistConfigurationView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            m_tlistConfigurationView.Appearance.FocusedRow.Options.UseBackColor = true;
            m_tlistConfigurationView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            m_tlistConfigurationView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            m_tlistConfigurationView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { m_colNodeName });
            m_tlistConfigurationView.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlistConfigurationView.Location = new System.Drawing.Point(3, 3);
            m_tlistConfigurationView.Name = "m_tlistConfigurationView";
            m_tlistConfigurationView.OptionsBehavior.Editable = false;
            m_tlistConfigurationView.OptionsPrint.UsePrintStyles = true;
            m_tlistConfigurationView.OptionsView.ShowColumns = false;
            m_tlistConfigurationView.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            m_tlistConfigurationView.OptionsView.ShowHorzLines = false;
            m_tlistConfigurationView.OptionsView.ShowIndentAsRowStyle = true;
            m_tlistConfigurationView.OptionsView.ShowIndicator = false;
            m_tlistConfigurationView.OptionsView.ShowVertLines = false;
            m_tlistConfigurationView.OptionsMenu.ShowExpandCollapseItems = false;
            m_tlistConfigurationView.SelectImageList = m_treeImages;
            m_tlistConfigurationView.Size = new System.Drawing.Size(244, 458);
            m_tlistConfigurationView.TabIndex = 0;
            m_tlistConfigurationView.FocusedNodeChanged += OnFocusedNodeChanged;
            // 
            // m_colNodeName
            // 
            m_colNodeName.MinWidth = 33;
            m_colNodeName.Name = "m_colNodeName";
            m_colNodeName.Visible = true;
            m_colNodeName.VisibleIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(m_tlistConfigurationView, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(250, 464);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // m_treeImages
            // 
            m_treeImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("m_treeImages.ImageStream");
            // 
            // ConfigurationViewControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "ConfigurationViewControl";
            Size = new System.Drawing.Size(250, 464);
            ((System.ComponentModel.ISupportInitialize)m_tlistConfigurationView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_treeImages).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraTreeList.TreeList m_tlistConfigurationView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_colNodeName;
        private DevExpress.Utils.ImageCollection m_treeImages;
    }
}
