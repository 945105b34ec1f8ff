namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Editors
{
    partial class ScalarEditor
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_table = new System.Windows.Forms.TableLayoutPanel();
            m_vbValue = new ValueBox();
            m_table.SuspendLayout();
            SuspendLayout();
            // 
            // m_table
            // 
            m_table.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            m_table.ColumnCount = 1;
            m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_table.Controls.Add(m_vbValue, 0, 0);
            m_table.Location = new System.Drawing.Point(0, 0);
            m_table.Name = "m_table";
            m_table.RowCount = 2;
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_table.Size = new System.Drawing.Size(291, 80);
            m_table.TabIndex = 4;
            // 
            // m_vbValue
            // 
            m_vbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            m_vbValue.Location = new System.Drawing.Point(3, 3);
            m_vbValue.Name = "m_vbValue";
            m_vbValue.PhysicalValue = null;
            m_vbValue.Rectifier = null;
            m_vbValue.RectifierEditable = true;
            m_vbValue.RectifierReadOnly = false;
            m_vbValue.Size = new System.Drawing.Size(285, 74);
            m_vbValue.TabIndex = 8;
            m_vbValue.Text = "valueBox1";
            m_vbValue.UseCheckBoxes = true;
            m_vbValue.ValueEditable = false;
            // 
            // ScalarEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(m_table);
            MinimumSize = new System.Drawing.Size(0, 83);
            Name = "ScalarEditor";
            Size = new System.Drawing.Size(291, 83);
            m_table.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
