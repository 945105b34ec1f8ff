namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
    partial class XmcSamplingSettingsRemainder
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
            m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            m_lblSamplingMode = new System.Windows.Forms.Label();
            m_txtSamplingMode = new Lantaria.Controls.LantariaTextBox();
            m_lblReferenceSpeed = new System.Windows.Forms.Label();
            m_txtReferenceSpeed = new Lantaria.Controls.LantariaTextBox();
            m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            m_lblBandwidth = new System.Windows.Forms.Label();
            m_lblResolution = new System.Windows.Forms.Label();
            m_txtResolution = new Lantaria.Controls.LantariaTextBox();
            m_txtBandwidth = new Lantaria.Controls.LantariaTextBox();
            m_samplingModeWatcher = new Lantaria.Controls.BindingWatcher();
            m_bandwidthWatcher = new Lantaria.Controls.BindingWatcher();
            m_tlpMain.SuspendLayout();
            m_tlpLeft.SuspendLayout();
            m_tlpRight.SuspendLayout();
            SuspendLayout();
            // 
            // m_tlpMain
            // 
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_tlpLeft, 0, 0);
            m_tlpMain.Controls.Add(m_tlpRight, 2, 0);
            m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(0, 0);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.Padding = new System.Windows.Forms.Padding(10);
            m_tlpMain.RowCount = 2;
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMain.Size = new System.Drawing.Size(495, 71);
            m_tlpMain.TabIndex = 1;
            // 
            // m_tlpLeft
            // 
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(m_lblSamplingMode, 0, 0);
            m_tlpLeft.Controls.Add(m_txtSamplingMode, 1, 0);
            m_tlpLeft.Controls.Add(m_lblReferenceSpeed, 0, 1);
            m_tlpLeft.Controls.Add(m_txtReferenceSpeed, 1, 1);
            m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLeft.Location = new System.Drawing.Point(10, 10);
            m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLeft.Name = "m_tlpLeft";
            m_tlpLeft.RowCount = 2;
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpLeft.Size = new System.Drawing.Size(227, 48);
            m_tlpLeft.TabIndex = 9;
            // 
            // m_lblSamplingMode
            // 
            m_lblSamplingMode.AutoSize = true;
            m_lblSamplingMode.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblSamplingMode.Location = new System.Drawing.Point(3, 0);
            m_lblSamplingMode.Name = "m_lblSamplingMode";
            m_lblSamplingMode.Size = new System.Drawing.Size(94, 24);
            m_lblSamplingMode.TabIndex = 0;
            m_lblSamplingMode.Text = "SamplingMode";
            m_lblSamplingMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtSamplingMode
            // 
            m_txtSamplingMode.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtSamplingMode.Enabled = true;
            m_txtSamplingMode.FieldReadOnly = false;
            m_txtSamplingMode.InformationMessage = "";
            m_txtSamplingMode.IsForwardNavigation = true;
            m_txtSamplingMode.Location = new System.Drawing.Point(103, 3);
            m_txtSamplingMode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            m_txtSamplingMode.Name = "m_txtSamplingMode";
            m_txtSamplingMode.NavigationName = null;
            m_txtSamplingMode.ReadOnly = true;
            m_txtSamplingMode.ShowNavigation = true;
            m_txtSamplingMode.Size = new System.Drawing.Size(121, 20);
            m_txtSamplingMode.TabIndex = 1;
            m_txtSamplingMode.TabStop = false;
            m_txtSamplingMode.UseSystemPasswordChar = false;
            // 
            // m_lblReferenceSpeed
            // 
            m_lblReferenceSpeed.AutoSize = true;
            m_lblReferenceSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblReferenceSpeed.Location = new System.Drawing.Point(3, 24);
            m_lblReferenceSpeed.Name = "m_lblReferenceSpeed";
            m_lblReferenceSpeed.Size = new System.Drawing.Size(94, 24);
            m_lblReferenceSpeed.TabIndex = 2;
            m_lblReferenceSpeed.Text = "ReferenceSpeed";
            m_lblReferenceSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtReferenceSpeed
            // 
            m_txtReferenceSpeed.AutoSize = true;
            m_txtReferenceSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtReferenceSpeed.Enabled = true;
            m_txtReferenceSpeed.FieldReadOnly = false;
            m_txtReferenceSpeed.InformationMessage = "";
            m_txtReferenceSpeed.IsForwardNavigation = true;
            m_txtReferenceSpeed.Location = new System.Drawing.Point(103, 27);
            m_txtReferenceSpeed.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            m_txtReferenceSpeed.Name = "m_txtReferenceSpeed";
            m_txtReferenceSpeed.NavigationName = null;
            m_txtReferenceSpeed.ReadOnly = true;
            m_txtReferenceSpeed.ShowNavigation = true;
            m_txtReferenceSpeed.Size = new System.Drawing.Size(121, 20);
            m_txtReferenceSpeed.TabIndex = 3;
            m_txtReferenceSpeed.TabStop = false;
            m_txtReferenceSpeed.UseSystemPasswordChar = false;
            // 
            // m_tlpRight
            // 
            m_tlpRight.ColumnCount = 2;
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(m_lblBandwidth, 0, 0);
            m_tlpRight.Controls.Add(m_lblResolution, 0, 1);
            m_tlpRight.Controls.Add(m_txtResolution, 1, 1);
            m_tlpRight.Controls.Add(m_txtBandwidth, 1, 0);
            m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpRight.Location = new System.Drawing.Point(257, 10);
            m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            m_tlpRight.Name = "m_tlpRight";
            m_tlpRight.RowCount = 2;
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpRight.Size = new System.Drawing.Size(228, 48);
            m_tlpRight.TabIndex = 8;
            // 
            // m_lblBandwidth
            // 
            m_lblBandwidth.AutoSize = true;
            m_lblBandwidth.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblBandwidth.Location = new System.Drawing.Point(3, 0);
            m_lblBandwidth.Name = "m_lblBandwidth";
            m_lblBandwidth.Size = new System.Drawing.Size(60, 24);
            m_lblBandwidth.TabIndex = 4;
            m_lblBandwidth.Text = "Bandwidth";
            m_lblBandwidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblResolution
            // 
            m_lblResolution.AutoSize = true;
            m_lblResolution.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblResolution.Location = new System.Drawing.Point(3, 24);
            m_lblResolution.Name = "m_lblResolution";
            m_lblResolution.Size = new System.Drawing.Size(60, 24);
            m_lblResolution.TabIndex = 6;
            m_lblResolution.Text = "Resolution";
            m_lblResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtResolution
            // 
            m_txtResolution.AutoSize = true;
            m_txtResolution.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtResolution.Enabled = true;
            m_txtResolution.FieldReadOnly = false;
            m_txtResolution.InformationMessage = "";
            m_txtResolution.IsForwardNavigation = true;
            m_txtResolution.Location = new System.Drawing.Point(69, 27);
            m_txtResolution.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            m_txtResolution.Name = "m_txtResolution";
            m_txtResolution.NavigationName = null;
            m_txtResolution.ReadOnly = true;
            m_txtResolution.ShowNavigation = true;
            m_txtResolution.Size = new System.Drawing.Size(156, 20);
            m_txtResolution.TabIndex = 7;
            m_txtResolution.TabStop = false;
            m_txtResolution.UseSystemPasswordChar = false;
            // 
            // m_txtBandwidth
            // 
            m_txtBandwidth.AutoSize = true;
            m_txtBandwidth.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtBandwidth.Enabled = true;
            m_txtBandwidth.FieldReadOnly = false;
            m_txtBandwidth.InformationMessage = "";
            m_txtBandwidth.IsForwardNavigation = true;
            m_txtBandwidth.Location = new System.Drawing.Point(69, 3);
            m_txtBandwidth.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            m_txtBandwidth.Name = "m_txtBandwidth";
            m_txtBandwidth.NavigationName = null;
            m_txtBandwidth.ReadOnly = true;
            m_txtBandwidth.ShowNavigation = true;
            m_txtBandwidth.Size = new System.Drawing.Size(156, 20);
            m_txtBandwidth.TabIndex = 5;
            m_txtBandwidth.TabStop = false;
            m_txtBandwidth.UseSystemPasswordChar = false;
            // 
            // m_samplingModeWatcher
            // 
            m_samplingModeWatcher.ValueChanged += OnSamplingChanged;
            // 
            // m_bandwidthWatcher
            // 
            m_bandwidthWatcher.ValueChanged += OnSamplingChanged;
            // 
            // XmcSamplingSettingsRemainder
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tlpMain);
            Name = "XmcSamplingSettingsRemainder";
            Size = new System.Drawing.Size(495, 71);
            m_tlpMain.ResumeLayout(false);
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private Lantaria.Controls.LantariaTextBox m_txtResolution;
        private System.Windows.Forms.Label m_lblResolution;
        private Lantaria.Controls.LantariaTextBox m_txtBandwidth;
        private Lantaria.Controls.LantariaTextBox m_txtReferenceSpeed;
        private Lantaria.Controls.LantariaTextBox m_txtSamplingMode;
        private System.Windows.Forms.Label m_lblBandwidth;
        private System.Windows.Forms.Label m_lblSamplingMode;
        private System.Windows.Forms.Label m_lblReferenceSpeed;
        private Lantaria.Controls.BindingWatcher m_samplingModeWatcher;
        private Lantaria.Controls.BindingWatcher m_bandwidthWatcher;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
    }
}
