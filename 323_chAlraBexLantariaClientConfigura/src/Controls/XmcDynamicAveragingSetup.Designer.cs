namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    partial class XmcDynamicAveragingSetup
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
            this.m_grpAveraging = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tableAveraging = new System.Windows.Forms.TableLayoutPanel();
            this.m_rbnFrequencyDomain = new ch.AlraBex.Lantaria.Controls.LantariaRadioButton();
            this.m_rbnTimeDomain = new ch.AlraBex.Lantaria.Controls.LantariaRadioButton();
            this.m_rbnNone = new ch.AlraBex.Lantaria.Controls.LantariaRadioButton();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtAveragingParameter = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_cbxAveragingType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblAveragingType = new System.Windows.Forms.Label();
            this.m_lblAveragingParameter = new System.Windows.Forms.Label();
            this.m_grpAveraging.SuspendLayout();
            this.m_tableAveraging.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grpAveraging
            // 
            this.m_grpAveraging.Controls.Add(this.m_tableAveraging);
            this.m_grpAveraging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpAveraging.Location = new System.Drawing.Point(0, 0);
            this.m_grpAveraging.Name = "m_grpAveraging";
            this.m_grpAveraging.Size = new System.Drawing.Size(673, 92);
            this.m_grpAveraging.TabIndex = 2;
            this.m_grpAveraging.TabStop = false;
            this.m_grpAveraging.Text = "Averaging";
            // 
            // m_tableAveraging
            // 
            this.m_tableAveraging.ColumnCount = 3;
            this.m_tableAveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableAveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableAveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableAveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableAveraging.Controls.Add(this.m_rbnFrequencyDomain, 0, 2);
            this.m_tableAveraging.Controls.Add(this.m_rbnTimeDomain, 0, 1);
            this.m_tableAveraging.Controls.Add(this.m_rbnNone, 0, 0);
            this.m_tableAveraging.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tableAveraging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableAveraging.Location = new System.Drawing.Point(3, 16);
            this.m_tableAveraging.Name = "m_tableAveraging";
            this.m_tableAveraging.RowCount = 4;
            this.m_tableAveraging.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableAveraging.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableAveraging.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableAveraging.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableAveraging.Size = new System.Drawing.Size(667, 73);
            this.m_tableAveraging.TabIndex = 0;
            // 
            // m_rbnFrequencyDomain
            // 
            this.m_rbnFrequencyDomain.AutoSize = true;
            this.m_rbnFrequencyDomain.ButtonProperties.BorderOffset = 2;
            this.m_rbnFrequencyDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbnFrequencyDomain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_rbnFrequencyDomain.Location = new System.Drawing.Point(3, 51);
            this.m_rbnFrequencyDomain.Name = "m_rbnFrequencyDomain";
            this.m_rbnFrequencyDomain.Size = new System.Drawing.Size(317, 18);
            this.m_rbnFrequencyDomain.TabIndex = 2;
            this.m_rbnFrequencyDomain.Text = "Frequency Domain";
            this.m_rbnFrequencyDomain.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_rbnTimeDomain
            // 
            this.m_rbnTimeDomain.AutoSize = true;
            this.m_rbnTimeDomain.ButtonProperties.BorderOffset = 2;
            this.m_rbnTimeDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbnTimeDomain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_rbnTimeDomain.Location = new System.Drawing.Point(3, 27);
            this.m_rbnTimeDomain.Name = "m_rbnTimeDomain";
            this.m_rbnTimeDomain.Size = new System.Drawing.Size(317, 18);
            this.m_rbnTimeDomain.TabIndex = 1;
            this.m_rbnTimeDomain.Text = "Time Domain";
            this.m_rbnTimeDomain.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_rbnNone
            // 
            this.m_rbnNone.AutoSize = true;
            this.m_rbnNone.ButtonProperties.BorderOffset = 2;
            this.m_rbnNone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbnNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_rbnNone.Location = new System.Drawing.Point(3, 3);
            this.m_rbnNone.Name = "m_rbnNone";
            this.m_rbnNone.Size = new System.Drawing.Size(317, 18);
            this.m_rbnNone.TabIndex = 0;
            this.m_rbnNone.Text = "None";
            this.m_rbnNone.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.ColumnCount = 2;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this.m_txtAveragingParameter, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_cbxAveragingType, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_lblAveragingType, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_lblAveragingParameter, 0, 1);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(343, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 3;
            this.m_tableAveraging.SetRowSpan(this.m_tlpRight, 3);
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(324, 72);
            this.m_tlpRight.TabIndex = 7;
            // 
            // m_txtAveragingParameter
            // 
            this.m_txtAveragingParameter.AutoSize = true;
            this.m_txtAveragingParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtAveragingParameter.Enabled = true;
            this.m_txtAveragingParameter.FieldReadOnly = false;
            this.m_txtAveragingParameter.InformationMessage = "";
            this.m_txtAveragingParameter.IsForwardNavigation = false;
            this.m_txtAveragingParameter.Location = new System.Drawing.Point(106, 27);
            this.m_txtAveragingParameter.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtAveragingParameter.Max = 3.4028234663852886E+38D;
            this.m_txtAveragingParameter.Min = -3.4028234663852886E+38D;
            this.m_txtAveragingParameter.Name = "m_txtAveragingParameter";
            this.m_txtAveragingParameter.NavigationName = null;
            this.m_txtAveragingParameter.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
            this.m_txtAveragingParameter.ReadOnly = false;
            this.m_txtAveragingParameter.ShowNavigation = true;
            this.m_txtAveragingParameter.Size = new System.Drawing.Size(215, 20);
            this.m_txtAveragingParameter.TabIndex = 7;
            this.m_txtAveragingParameter.UseSystemPasswordChar = false;
            // 
            // m_cbxAveragingType
            // 
            this.m_cbxAveragingType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxAveragingType.DropDownWidth = 0;
            this.m_cbxAveragingType.Editable = false;
            this.m_cbxAveragingType.FieldReadOnly = false;
            this.m_cbxAveragingType.ImageList = null;
            this.m_cbxAveragingType.Location = new System.Drawing.Point(106, 3);
            this.m_cbxAveragingType.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxAveragingType.Name = "m_cbxAveragingType";
            this.m_cbxAveragingType.SelectedIndex = -1;
            this.m_cbxAveragingType.SelectedItem = null;
            this.m_cbxAveragingType.SelectedValue = null;
            this.m_cbxAveragingType.Size = new System.Drawing.Size(215, 20);
            this.m_cbxAveragingType.Sorted = false;
            this.m_cbxAveragingType.TabIndex = 5;
            this.m_cbxAveragingType.UseAutoDropDownWidth = true;
            this.m_cbxAveragingType.UseAutoFill = true;
            // 
            // m_lblAveragingType
            // 
            this.m_lblAveragingType.AutoSize = true;
            this.m_lblAveragingType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAveragingType.Location = new System.Drawing.Point(3, 0);
            this.m_lblAveragingType.Name = "m_lblAveragingType";
            this.m_lblAveragingType.Size = new System.Drawing.Size(98, 24);
            this.m_lblAveragingType.TabIndex = 3;
            this.m_lblAveragingType.Text = "Averaging Type";
            this.m_lblAveragingType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAveragingParameter
            // 
            this.m_lblAveragingParameter.AutoSize = true;
            this.m_lblAveragingParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAveragingParameter.Location = new System.Drawing.Point(3, 24);
            this.m_lblAveragingParameter.Name = "m_lblAveragingParameter";
            this.m_lblAveragingParameter.Size = new System.Drawing.Size(98, 24);
            this.m_lblAveragingParameter.TabIndex = 5;
            this.m_lblAveragingParameter.Text = "Averaging Parameter";
            this.m_lblAveragingParameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // XmcDynamicAveragingSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grpAveraging);
            this.MinimumSize = new System.Drawing.Size(673, 91);
            this.Name = "XmcDynamicAveragingSetup";
            this.Size = new System.Drawing.Size(673, 92);
            this.m_grpAveraging.ResumeLayout(false);
            this.m_tableAveraging.ResumeLayout(false);
            this.m_tableAveraging.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Nevron.UI.WinForm.Controls.NGroupBox m_grpAveraging;
        private System.Windows.Forms.TableLayoutPanel m_tableAveraging;
        private ch.AlraBex.Lantaria.Controls.LantariaRadioButton m_rbnFrequencyDomain;
        private ch.AlraBex.Lantaria.Controls.LantariaRadioButton m_rbnTimeDomain;
        private ch.AlraBex.Lantaria.Controls.LantariaRadioButton m_rbnNone;
        private System.Windows.Forms.Label m_lblAveragingType;
        private System.Windows.Forms.Label m_lblAveragingParameter;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_txtAveragingParameter;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxAveragingType;
    }
}
