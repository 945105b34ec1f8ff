namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    public class DmsXmsiIntegerConstantPane : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelLeft;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.LantariaIntegerTextBox m_lantariaIntegerTextBoxValue;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDescription;
        private DevExpress.XtraEditors.LabelControl m_labelControlDescription;
        private global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterControlMain;
        private DevExpress.XtraEditors.LabelControl m_labelControlValue;
        private DevExpress.XtraEditors.LabelControl m_labelControlName;

        #region Constructor & Destructors

        public DmsXmsiIntegerConstantPane()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected members

        protected override void RegisterControls()
        {
            // Name
            this.ControlsManager.RegisterControl(this.m_lantariaTextBoxName, ConfigurationNodeGraphNode.NAME);
            this.ControlsManager.RegisterControl(this.m_lantariaIntegerTextBoxValue, nameof(DmsXmsiIntegerConstant.Value));
            this.ControlsManager.RegisterControl(this.m_lantariaMemoBoxDescription, ConfigurationNodeGraphNode.DESCRIPTION);
        }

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlValue = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaTextBoxName = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lantariaIntegerTextBoxValue = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.LantariaIntegerTextBox();
            this.m_tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaMemoBoxDescription = new global::ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterControlMain = new DevExpress.XtraEditors.SplitterControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaIntegerTextBoxValue.Properties)).BeginInit();
            this.m_tableLayoutPanelDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelLeft, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(578, 335);
            this.m_tableLayoutPanelMain.TabIndex = 2;
            // 
            // m_tableLayoutPanelLeft
            // 
            this.m_tableLayoutPanelLeft.ColumnCount = 2;
            this.m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_labelControlValue, 0, 1);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_lantariaIntegerTextBoxValue, 1, 1);
            this.m_tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelLeft.Name = "m_tableLayoutPanelLeft";
            this.m_tableLayoutPanelLeft.RowCount = 2;
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelLeft.Size = new System.Drawing.Size(279, 50);
            this.m_tableLayoutPanelLeft.TabIndex = 1;
            // 
            // m_labelControlValue
            // 
            this.m_labelControlValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlValue.Location = new System.Drawing.Point(3, 31);
            this.m_labelControlValue.Name = "m_labelControlValue";
            this.m_labelControlValue.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlValue.TabIndex = 4;
            this.m_labelControlValue.Text = "Value:";
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 3;
            this.m_labelControlName.Text = "Name:";
            // 
            // m_lantariaTextBoxName
            // 
            this.m_lantariaTextBoxName.BindingPropertyName = null;
            this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaTextBoxName.Location = new System.Drawing.Point(39, 3);
            this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.Size = new System.Drawing.Size(237, 20);
            this.m_lantariaTextBoxName.TabIndex = 1;
            // 
            // m_lantariaIntegerTextBoxValue
            // 
            this.m_lantariaIntegerTextBoxValue.BindingPropertyName = null;
            this.m_lantariaIntegerTextBoxValue.BindingSource = null;
            this.m_lantariaIntegerTextBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaIntegerTextBoxValue.EnterValue = 0;
            this.m_lantariaIntegerTextBoxValue.Location = new System.Drawing.Point(39, 28);
            this.m_lantariaIntegerTextBoxValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaIntegerTextBoxValue.Name = "m_lantariaIntegerTextBoxValue";
            this.m_lantariaIntegerTextBoxValue.NotAllowedKeys = null;
            this.m_lantariaIntegerTextBoxValue.ReadOnly = false;
            this.m_lantariaIntegerTextBoxValue.ScientificNotationDisplayOption = Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_lantariaIntegerTextBoxValue.Size = new System.Drawing.Size(237, 20);
            this.m_lantariaIntegerTextBoxValue.TabIndex = 2;
            this.m_lantariaIntegerTextBoxValue.UseDefaultLookAndFeel = true;
            // 
            // m_tableLayoutPanelDescription
            // 
            this.m_tableLayoutPanelDescription.ColumnCount = 1;
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_labelControlDescription, 0, 0);
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_lantariaMemoBoxDescription, 0, 1);
            this.m_tableLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tableLayoutPanelDescription.Location = new System.Drawing.Point(10, 245);
            this.m_tableLayoutPanelDescription.Name = "m_tableLayoutPanelDescription";
            this.m_tableLayoutPanelDescription.RowCount = 2;
            this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.Size = new System.Drawing.Size(578, 100);
            this.m_tableLayoutPanelDescription.TabIndex = 16;
            // 
            // m_labelControlDescription
            // 
            this.m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDescription.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlDescription.Name = "m_labelControlDescription";
            this.m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
            this.m_labelControlDescription.TabIndex = 0;
            this.m_labelControlDescription.Text = "Description:";
            // 
            // m_lantariaMemoBoxDescription
            // 
            this.m_lantariaMemoBoxDescription.BindingPropertyName = null;
            this.m_lantariaMemoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(2, 27);
            this.m_lantariaMemoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
            this.m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(573, 72);
            this.m_lantariaMemoBoxDescription.TabIndex = 1;
            this.m_lantariaMemoBoxDescription.UseOptimizedRendering = true;
            // 
            // m_splitterControlMain
            // 
            this.m_splitterControlMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterControlMain.Location = new System.Drawing.Point(10, 240);
            this.m_splitterControlMain.MinExtra = 305;
            this.m_splitterControlMain.MinSize = 40;
            this.m_splitterControlMain.Name = "m_splitterControlMain";
            this.m_splitterControlMain.Size = new System.Drawing.Size(578, 5);
            this.m_splitterControlMain.TabIndex = 17;
            this.m_splitterControlMain.TabStop = false;
            // 
            // DmsXmsiIntegerConstantPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.m_splitterControlMain);
            this.Controls.Add(this.m_tableLayoutPanelDescription);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "DmsXmsiIntegerConstantPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(598, 355);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelLeft.ResumeLayout(false);
            this.m_tableLayoutPanelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaIntegerTextBoxValue.Properties)).EndInit();
            this.m_tableLayoutPanelDescription.ResumeLayout(false);
            this.m_tableLayoutPanelDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
