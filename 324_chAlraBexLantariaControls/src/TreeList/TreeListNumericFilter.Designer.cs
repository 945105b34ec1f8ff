namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    partial class TreeListNumericFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlFilter;
        private System.Windows.Forms.TableLayoutPanel m_tlpFilter;
        private System.Windows.Forms.Label m_lblSearch;
        private Nevron.UI.WinForm.Controls.NComboBox m_cmbOperator;
        private Nevron.UI.WinForm.Controls.NComboBox m_cmbDisplayColumns;
        private System.Windows.Forms.Label m_lblContains;
        private System.Windows.Forms.Label m_lblIn;
        private System.Windows.Forms.Label label1;
        private Nevron.UI.WinForm.Controls.NNumericUpDown m_nudValue1;
        private Nevron.UI.WinForm.Controls.NNumericUpDown m_nudValue2;
        private Nevron.UI.WinForm.Controls.NButton m_btnReset;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_pnlFilter = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tlpFilter = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblSearch = new System.Windows.Forms.Label();
            this.m_cmbOperator = new Nevron.UI.WinForm.Controls.NComboBox();
            this.m_cmbDisplayColumns = new Nevron.UI.WinForm.Controls.NComboBox();
            this.m_lblContains = new System.Windows.Forms.Label();
            this.m_lblIn = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_nudValue1 = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this.m_nudValue2 = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this.m_btnReset = new Nevron.UI.WinForm.Controls.NButton();
            this.m_pnlFilter.SuspendLayout();
            this.m_tlpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlFilter
            // 
            this.m_pnlFilter.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlFilter.Controls.Add(this.m_tlpFilter);
            this.m_pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.m_pnlFilter.Name = "m_pnlFilter";
            this.m_pnlFilter.Size = new System.Drawing.Size(550, 28);
            this.m_pnlFilter.TabIndex = 2;
            this.m_pnlFilter.Text = "";
            // 
            // m_tlpFilter
            // 
            this.m_tlpFilter.ColumnCount = 10;
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.5122F));
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.5122F));
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.4878F));
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.4878F));
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpFilter.Controls.Add(this.m_lblSearch, 0, 0);
            this.m_tlpFilter.Controls.Add(this.m_cmbOperator, 5, 0);
            this.m_tlpFilter.Controls.Add(this.m_cmbDisplayColumns, 7, 0);
            this.m_tlpFilter.Controls.Add(this.m_lblContains, 4, 0);
            this.m_tlpFilter.Controls.Add(this.m_lblIn, 6, 0);
            this.m_tlpFilter.Controls.Add(this.label1, 2, 0);
            this.m_tlpFilter.Controls.Add(this.m_nudValue1, 1, 0);
            this.m_tlpFilter.Controls.Add(this.m_nudValue2, 3, 0);
            this.m_tlpFilter.Controls.Add(this.m_btnReset, 9, 0);
            this.m_tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpFilter.Location = new System.Drawing.Point(0, 0);
            this.m_tlpFilter.Name = "m_tlpFilter";
            this.m_tlpFilter.RowCount = 2;
            this.m_tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.m_tlpFilter.Size = new System.Drawing.Size(550, 28);
            this.m_tlpFilter.TabIndex = 0;
            // 
            // m_lblSearch
            // 
            this.m_lblSearch.AutoSize = true;
            this.m_lblSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSearch.Location = new System.Drawing.Point(3, 0);
            this.m_lblSearch.Name = "m_lblSearch";
            this.m_lblSearch.Size = new System.Drawing.Size(43, 26);
            this.m_lblSearch.TabIndex = 0;
            this.m_lblSearch.Text = "";
            this.m_lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cmbOperator
            // 
            this.m_cmbOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmbOperator.Location = new System.Drawing.Point(289, 3);
            this.m_cmbOperator.Name = "m_cmbOperator";
            this.m_cmbOperator.Size = new System.Drawing.Size(99, 20);
            this.m_cmbOperator.TabIndex = 2;
            this.m_cmbOperator.Text = "";
            this.m_cmbOperator.SelectedIndexChanged += new System.EventHandler(this.OnOperatorSelectedIndexChanged);
            // 
            // m_cmbDisplayColumns
            // 
            this.m_cmbDisplayColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmbDisplayColumns.Location = new System.Drawing.Point(415, 3);
            this.m_cmbDisplayColumns.Name = "m_cmbDisplayColumns";
            this.m_cmbDisplayColumns.Size = new System.Drawing.Size(99, 20);
            this.m_cmbDisplayColumns.TabIndex = 3;
            this.m_cmbDisplayColumns.Text = "";
            this.m_cmbDisplayColumns.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // m_lblContains
            // 
            this.m_lblContains.AutoSize = true;
            this.m_lblContains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblContains.Location = new System.Drawing.Point(235, 0);
            this.m_lblContains.Name = "m_lblContains";
            this.m_lblContains.Size = new System.Drawing.Size(48, 26);
            this.m_lblContains.TabIndex = 4;
            this.m_lblContains.Text = "";
            this.m_lblContains.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblIn
            // 
            this.m_lblIn.AutoSize = true;
            this.m_lblIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblIn.Location = new System.Drawing.Point(394, 0);
            this.m_lblIn.Name = "m_lblIn";
            this.m_lblIn.Size = new System.Drawing.Size(15, 26);
            this.m_lblIn.TabIndex = 5;
            this.m_lblIn.Text = "";
            this.m_lblIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(119, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 26);
            this.label1.TabIndex = 7;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_nudValue1
            // 
            this.m_nudValue1.DecimalPlaces = 4;
            this.m_nudValue1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nudValue1.Location = new System.Drawing.Point(52, 3);
            this.m_nudValue1.Name = "m_nudValue1";
            this.m_nudValue1.Size = new System.Drawing.Size(61, 20);
            this.m_nudValue1.TabIndex = 8;
            this.m_nudValue1.Leave += new System.EventHandler(this.OnLeave);
            this.m_nudValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // m_nudValue2
            // 
            this.m_nudValue2.DecimalPlaces = 4;
            this.m_nudValue2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nudValue2.Location = new System.Drawing.Point(168, 3);
            this.m_nudValue2.Name = "m_nudValue2";
            this.m_nudValue2.Size = new System.Drawing.Size(61, 20);
            this.m_nudValue2.TabIndex = 9;
            this.m_nudValue2.Leave += new System.EventHandler(this.OnLeave);
            this.m_nudValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnReset.Image = ch.AlraBex.Lantaria.Controls.Properties.Resources.Reset;
            this.m_btnReset.Location = new System.Drawing.Point(520, 3);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(27, 20);
            this.m_btnReset.TabIndex = 11;
            this.m_btnReset.TransparentBackground = true;
            this.m_btnReset.UseVisualStyleBackColor = false;
            this.m_btnReset.Click += new System.EventHandler(this.OnResetClick);
            // 
            // TreeListNumericFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlFilter);
            this.MinimumSize = new System.Drawing.Size(500, 28);
            this.Name = "TreeListNumericFilter";
            this.Size = new System.Drawing.Size(550, 28);
            this.m_pnlFilter.ResumeLayout(false);
            this.m_tlpFilter.ResumeLayout(false);
            this.m_tlpFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudValue2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
