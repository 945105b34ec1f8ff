namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    partial class ImportOptionsWizardControl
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

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.RadioGroup m_radioGroupDelimiter;
        private DevExpress.XtraEditors.TextEdit m_textEditCustomChar;
        private System.Windows.Forms.GroupBox m_groupBoxFileEncoding;
        private DevExpress.XtraEditors.ComboBoxEdit m_comboBoxEditEncoding;
        private System.Windows.Forms.GroupBox m_groupBoxDelimiter;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDelimiter;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelEncoding;
        private System.Windows.Forms.Label m_labelFileOrigin;
        private System.Windows.Forms.GroupBox m_groupBoxExistingItemsAction;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelExistingItemsAction;
        private DevExpress.XtraEditors.RadioGroup m_radioGroupExistingItemsAction;

        /// <summary>
        /// Initializes the component inside the wizard page.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupBoxDelimiter = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelDelimiter = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioGroupDelimiter = new DevExpress.XtraEditors.RadioGroup();
            this.m_textEditCustomChar = new DevExpress.XtraEditors.TextEdit();
            this.m_groupBoxFileEncoding = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelEncoding = new System.Windows.Forms.TableLayoutPanel();
            this.m_comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_labelFileOrigin = new System.Windows.Forms.Label();
            this.m_groupBoxExistingItemsAction = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanelExistingItemsAction = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioGroupExistingItemsAction = new DevExpress.XtraEditors.RadioGroup();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_groupBoxDelimiter.SuspendLayout();
            this.m_tableLayoutPanelDelimiter.SuspendLayout();
            this.m_groupBoxFileEncoding.SuspendLayout();
            this.m_tableLayoutPanelEncoding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditCustomChar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioGroupDelimiter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditEncoding.Properties)).BeginInit();
            this.m_groupBoxExistingItemsAction.SuspendLayout();
            this.m_tableLayoutPanelExistingItemsAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioGroupExistingItemsAction.Properties)).BeginInit();
            this.SuspendLayout();

            // m_tableLayoutPanelMain
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxDelimiter, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxFileEncoding, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxExistingItemsAction, 0, 2);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 4;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(540, 404);
            this.m_tableLayoutPanelMain.TabIndex = 0;

            // m_groupBoxDelimiter
            this.m_groupBoxDelimiter.Controls.Add(this.m_tableLayoutPanelDelimiter);
            this.m_groupBoxDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxDelimiter.Location = new System.Drawing.Point(3, 3);
            this.m_groupBoxDelimiter.Name = "m_groupBoxDelimiter";
            this.m_groupBoxDelimiter.Size = new System.Drawing.Size(534, 124);
            this.m_groupBoxDelimiter.TabIndex = 1;
            this.m_groupBoxDelimiter.TabStop = false;
            this.m_groupBoxDelimiter.Text = "Delimiter";

            // m_tableLayoutPanelDelimiter
            this.m_tableLayoutPanelDelimiter.ColumnCount = 2;
            this.m_tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDelimiter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDelimiter.Controls.Add(this.m_radioGroupDelimiter, 0, 0);
            this.m_tableLayoutPanelDelimiter.Controls.Add(this.m_textEditCustomChar, 1, 3);
            this.m_tableLayoutPanelDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDelimiter.Location = new System.Drawing.Point(3, 17);
            this.m_tableLayoutPanelDelimiter.Name = "m_tableLayoutPanelDelimiter";
            this.m_tableLayoutPanelDelimiter.RowCount = 5;
            this.m_tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.m_tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.m_tableLayoutPanelDelimiter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDelimiter.Size = new System.Drawing.Size(528, 104);
            this.m_tableLayoutPanelDelimiter.TabIndex = 0;

            // m_radioGroupDelimiter
            this.m_radioGroupDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_radioGroupDelimiter.Location = new System.Drawing.Point(3, 3);
            this.m_radioGroupDelimiter.Name = "m_radioGroupDelimiter";
            this.m_radioGroupDelimiter.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_radioGroupDelimiter.Properties.Appearance.Options.UseBackColor = true;
            this.m_radioGroupDelimiter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_tableLayoutPanelDelimiter.SetRowSpan(this.m_radioGroupDelimiter, 4);
            this.m_radioGroupDelimiter.Size = new System.Drawing.Size(73, 98);
            this.m_radioGroupDelimiter.TabIndex = 1;
            this.m_radioGroupDelimiter.SelectedIndexChanged += new System.EventHandler(this.OnRadioGroupDelimiterSelectedIndexChanged);

            // m_textEditCustomChar
            this.m_textEditCustomChar.Enabled = false;
            this.m_textEditCustomChar.Location = new System.Drawing.Point(82, 76);
            this.m_textEditCustomChar.Name = "m_textEditCustomChar";
            this.m_textEditCustomChar.Properties.Mask.EditMask = ".{0,2}";
            this.m_textEditCustomChar.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.m_textEditCustomChar.Properties.MaxLength = 2;
            this.m_textEditCustomChar.Size = new System.Drawing.Size(33, 20);
            this.m_textEditCustomChar.TabIndex = 2;
            this.m_textEditCustomChar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTextEditCustomCharEditValueChanging);

            // m_groupBoxFileEncoding
            this.m_groupBoxFileEncoding.Controls.Add(this.m_tableLayoutPanelEncoding);
            this.m_groupBoxFileEncoding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxFileEncoding.Location = new System.Drawing.Point(3, 133);
            this.m_groupBoxFileEncoding.Name = "m_groupBoxFileEncoding";
            this.m_groupBoxFileEncoding.Size = new System.Drawing.Size(534, 74);
            this.m_groupBoxFileEncoding.TabIndex = 3;
            this.m_groupBoxFileEncoding.TabStop = false;
            this.m_groupBoxFileEncoding.Text = "File Encoding";

            // m_tableLayoutPanelEncoding
            this.m_tableLayoutPanelEncoding.ColumnCount = 2;
            this.m_tableLayoutPanelEncoding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelEncoding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelEncoding.Controls.Add(this.m_comboBoxEditEncoding, 1, 0);
            this.m_tableLayoutPanelEncoding.Controls.Add(this.m_labelFileOrigin, 0, 0);
            this.m_tableLayoutPanelEncoding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelEncoding.Location = new System.Drawing.Point(3, 17);
            this.m_tableLayoutPanelEncoding.Name = "m_tableLayoutPanelEncoding";
            this.m_tableLayoutPanelEncoding.RowCount = 2;
            this.m_tableLayoutPanelEncoding.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelEncoding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelEncoding.Size = new System.Drawing.Size(528, 54);
            this.m_tableLayoutPanelEncoding.TabIndex = 0;

            // m_comboBoxEditEncoding
            this.m_comboBoxEditEncoding.Location = new System.Drawing.Point(65, 3);
            this.m_comboBoxEditEncoding.Name = "m_comboBoxEditEncoding";
            this.m_comboBoxEditEncoding.Properties.AutoComplete = false;
            this.m_comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_comboBoxEditEncoding.Size = new System.Drawing.Size(219, 20);
            this.m_comboBoxEditEncoding.TabIndex = 0;

            // m_labelFileOrigin
            this.m_labelFileOrigin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelFileOrigin.AutoSize = true;
            this.m_labelFileOrigin.Location = new System.Drawing.Point(3, 6);
            this.m_labelFileOrigin.Name = "m_labelFileOrigin";
            this.m_labelFileOrigin.Size = new System.Drawing.Size(56, 13);
            this.m_labelFileOrigin.TabIndex = 1;
            this.m_labelFileOrigin.Text = "File Origin";

            // m_groupBoxExistingItemsAction
            this.m_groupBoxExistingItemsAction.Controls.Add(this.m_tableLayoutPanelExistingItemsAction);
            this.m_groupBoxExistingItemsAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxExistingItemsAction.Location = new System.Drawing.Point(3, 213);
            this.m_groupBoxExistingItemsAction.Name = "m_groupBoxExistingItemsAction";
            this.m_groupBoxExistingItemsAction.Size = new System.Drawing.Size(534, 79);
            this.m_groupBoxExistingItemsAction.TabIndex = 4;
            this.m_groupBoxExistingItemsAction.TabStop = false;
            this.m_groupBoxExistingItemsAction.Text = "Existing Items Action";

            // m_tableLayoutPanelExistingItemsAction
            this.m_tableLayoutPanelExistingItemsAction.ColumnCount = 1;
            this.m_tableLayoutPanelExistingItemsAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelExistingItemsAction.Controls.Add(this.m_radioGroupExistingItemsAction, 0, 0);
            this.m_tableLayoutPanelExistingItemsAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelExistingItemsAction.Location = new System.Drawing.Point(3, 17);
            this.m_tableLayoutPanelExistingItemsAction.Name = "m_tableLayoutPanelExistingItemsAction";
            this.m_tableLayoutPanelExistingItemsAction.RowCount = 1;
            this.m_tableLayoutPanelExistingItemsAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelExistingItemsAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelExistingItemsAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelExistingItemsAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelExistingItemsAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelExistingItemsAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelExistingItemsAction.Size = new System.Drawing.Size(528, 59);
            this.m_tableLayoutPanelExistingItemsAction.TabIndex = 0;

            // m_radioGroupExistingItemsAction
            this.m_radioGroupExistingItemsAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_radioGroupExistingItemsAction.Location = new System.Drawing.Point(3, 3);
            this.m_radioGroupExistingItemsAction.Name = "m_radioGroupExistingItemsAction";
            this.m_radioGroupExistingItemsAction.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_radioGroupExistingItemsAction.Properties.Appearance.Options.UseBackColor = true;
            this.m_radioGroupExistingItemsAction.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_radioGroupExistingItemsAction.Properties.Columns = 1;
            this.m_radioGroupExistingItemsAction.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Do not import item {0} which already exists"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Import item {0} as a duplicate item")});
            this.m_radioGroupExistingItemsAction.Size = new System.Drawing.Size(522, 53);
            this.m_radioGroupExistingItemsAction.TabIndex = 4;

            // ImportOptionsWizardControl
            this.AllowBack = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.DescriptionText = "";
            this.LongDescriptionText = "";
            this.Name = "ImportOptionsWizardControl";
            this.ShortDescriptionText = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.ImportOptionsWizardPage_Description;
            this.Size = new System.Drawing.Size(540, 404);
            this.Title = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources.ImportOptionsWizardPage_Description;
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_groupBoxDelimiter.ResumeLayout(false);
            this.m_tableLayoutPanelDelimiter.ResumeLayout(false);
            this.m_groupBoxFileEncoding.ResumeLayout(false);
            this.m_tableLayoutPanelEncoding.ResumeLayout(false);
            this.m_tableLayoutPanelEncoding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditCustomChar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_radioGroupDelimiter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditEncoding.Properties)).EndInit();
            this.m_groupBoxExistingItemsAction.ResumeLayout(false);
            this.m_tableLayoutPanelExistingItemsAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_radioGroupExistingItemsAction.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
