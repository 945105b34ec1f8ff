namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    using global::Nevron.UI;
    using global::Nevron.UI.WinForm.Controls;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class OpcUaProcessingBlockPane
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            var m_treeListColumn1 = new NTreeListColumn();
            var resources = new ComponentResourceManager(typeof(OpcUaProcessingBlockPane));
            _splitterMain = new NSplitter();
            _labelDescription = new Label();
            _enabledDisabledBoxState = new Controls.ComboBox.LantariaEnabledDisabledBox();
            _labelState = new Label();
            _tableLayoutPanelBottom = new TableLayoutPanel();
            _memoBoxDescription = new Controls.TextBox.LantariaMemoBox();
            _panelBottom = new NUIPanel();
            _labelDataEntities = new Label();
            _treeListDataEntities = new NTreeList();
            _tableLayoutPanelTop = new TableLayoutPanel();
            _durationBoxPublishingInterval = new Controls.DurationBox.LantariaDurationBox();
            _labelPublishingInterval = new Label();
            _textBoxName = new Controls.TextBox.LantariaTextBox();
            _labelName = new Label();
            _panelTop = new NUIPanel();
            this._comboBoxTimestamping = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this._labelTimestamping = new System.Windows.Forms.Label();
            this._labelControlTimestampingHelpImage = new DevExpress.XtraEditors.LabelControl();
            ((ISupportInitialize)(_enabledDisabledBoxState.Properties)).BeginInit();
            _tableLayoutPanelBottom.SuspendLayout();
            ((ISupportInitialize)(_memoBoxDescription.Properties)).BeginInit();
            _panelBottom.SuspendLayout();
            _panelTop.SuspendLayout();
            _tableLayoutPanelTop.SuspendLayout();
            ((ISupportInitialize)(_durationBoxPublishingInterval.Properties)).BeginInit();
            ((ISupportInitialize)(_textBoxName.Properties)).BeginInit();
            ((ISupportInitialize)(this._comboBoxTimestamping.Properties)).BeginInit();
            SuspendLayout();
            // 
            // m_splitterMain
            // 
            _splitterMain.Dock = DockStyle.Bottom;
            _splitterMain.ImeMode = ImeMode.NoControl;
            _splitterMain.Location = new Point(0, 696);
            _splitterMain.Margin = new Padding(4, 5, 4, 5);
            _splitterMain.MinExtra = 170;
            _splitterMain.MinimumSize = new Size(34, 5);
            _splitterMain.Name = "m_splitterMain";
            _splitterMain.Size = new Size(1473, 8);
            _splitterMain.TabIndex = 4;
            _splitterMain.TabStop = false;
            // 
            // m_labelDescription
            // 
            _labelDescription.AutoSize = true;
            _labelDescription.Dock = DockStyle.Fill;
            _labelDescription.ImeMode = ImeMode.NoControl;
            _labelDescription.Location = new Point(19, 15);
            _labelDescription.Margin = new Padding(4, 0, 4, 0);
            _labelDescription.Name = "m_labelDescription";
            _labelDescription.Size = new Size(1428, 37);
            _labelDescription.TabIndex = 27;
            _labelDescription.Text = "Description:";
            _labelDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_enabledDisabledBoxState
            // 
            _enabledDisabledBoxState.BindingPropertyName = null;
            _enabledDisabledBoxState.Dock = DockStyle.Fill;
            _enabledDisabledBoxState.Location = new Point(889, 20);
            _enabledDisabledBoxState.Margin = new Padding(3, 5, 4, 2);
            _enabledDisabledBoxState.Name = "m_enabledDisabledBoxState";
            _enabledDisabledBoxState.SelectedValue = null;
            _enabledDisabledBoxState.Size = new Size(558, 26);
            _enabledDisabledBoxState.TabIndex = 34;
            // 
            // m_labelState
            // 
            _labelState.AutoSize = true;
            _labelState.Dock = DockStyle.Fill;
            _labelState.ImeMode = ImeMode.NoControl;
            _labelState.Location = new Point(756, 15);
            _labelState.Margin = new Padding(4, 0, 4, 0);
            _labelState.Name = "m_labelState";
            _labelState.Size = new Size(104, 37);
            _labelState.TabIndex = 33;
            _labelState.Text = "State:";
            _labelState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_tableLayoutPanelBottom
            // 
            _tableLayoutPanelBottom.ColumnCount = 1;
            _tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            _tableLayoutPanelBottom.Controls.Add(_labelDescription, 0, 0);
            _tableLayoutPanelBottom.Controls.Add(_memoBoxDescription, 0, 1);
            _tableLayoutPanelBottom.Dock = DockStyle.Fill;
            _tableLayoutPanelBottom.Location = new Point(0, 0);
            _tableLayoutPanelBottom.Margin = new Padding(4, 5, 4, 5);
            _tableLayoutPanelBottom.Name = "m_tableLayoutPanelBottom";
            _tableLayoutPanelBottom.Padding = new Padding(15, 15, 22, 15);
            _tableLayoutPanelBottom.RowCount = 2;
            _tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            _tableLayoutPanelBottom.RowStyles.Add(new RowStyle());
            _tableLayoutPanelBottom.Size = new Size(1473, 185);
            _tableLayoutPanelBottom.TabIndex = 0;
            // 
            // m_memoBoxDescription
            // 
            _memoBoxDescription.BindingPropertyName = null;
            _memoBoxDescription.Dock = DockStyle.Fill;
            _memoBoxDescription.Location = new Point(18, 57);
            _memoBoxDescription.Margin = new Padding(3, 5, 4, 2);
            _memoBoxDescription.Name = "m_memoBoxDescription";
            _memoBoxDescription.Size = new Size(1429, 111);
            _memoBoxDescription.TabIndex = 30;
            // 
            // m_panelBottom
            // 
            _panelBottom.Border.Style = BorderStyle3D.Flat;
            _panelBottom.Controls.Add(_tableLayoutPanelBottom);
            _panelBottom.Dock = DockStyle.Bottom;
            _panelBottom.Location = new Point(0, 704);
            _panelBottom.Margin = new Padding(4, 5, 4, 5);
            _panelBottom.Name = "m_panelBottom";
            _panelBottom.Size = new Size(1473, 185);
            _panelBottom.TabIndex = 5;
            _panelBottom.Text = "nuiPanel2";
            _panelBottom.UseCustomScrollBars = true;
            // 
            // m_labelDataEntities
            // 
            _labelDataEntities.AutoSize = true;
            _tableLayoutPanelTop.SetColumnSpan(_labelDataEntities, 6);
            _labelDataEntities.Dock = DockStyle.Fill;
            _labelDataEntities.ImeMode = ImeMode.NoControl;
            _labelDataEntities.Location = new Point(19, 89);
            _labelDataEntities.Margin = new Padding(4, 0, 4, 0);
            _labelDataEntities.Name = "m_labelDataEntities";
            _labelDataEntities.Size = new Size(1428, 37);
            _labelDataEntities.TabIndex = 30;
            _labelDataEntities.Text = "Data entities:";
            _labelDataEntities.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_treeListColumn1
            // 
            m_treeListColumn1.Header.Name = "";
            m_treeListColumn1.Header.Text = "Header";
            m_treeListColumn1.Name = "m_name";
            // 
            // m_treeListDataEntities
            //
            this._treeListDataEntities.Columns.AddRange(new global::Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            m_treeListColumn1});
            _tableLayoutPanelTop.SetColumnSpan(_treeListDataEntities, 6);
            _treeListDataEntities.Dock = DockStyle.Fill;
            _treeListDataEntities.Location = new Point(19, 131);
            _treeListDataEntities.Margin = new Padding(4, 5, 4, 5);
            _treeListDataEntities.Name = "_treeListDataEntities";
            _treeListDataEntities.Padding = new Padding(3);
            _treeListDataEntities.Size = new Size(1428, 546);
            _treeListDataEntities.TabIndex = 20;
            _treeListDataEntities.Text = "nTreeList1";
            // 
            // m_tableLayoutPanelTop
            // 
            _tableLayoutPanelTop.ColumnCount = 6;
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableLayoutPanelTop.Controls.Add(_durationBoxPublishingInterval, 1, 1);
            _tableLayoutPanelTop.Controls.Add(_labelPublishingInterval, 0, 1);
            _tableLayoutPanelTop.Controls.Add(_enabledDisabledBoxState, 5, 0);
            _tableLayoutPanelTop.Controls.Add(_labelState, 3, 0);
            _tableLayoutPanelTop.Controls.Add(_labelDataEntities, 0, 2);
            _tableLayoutPanelTop.Controls.Add(_treeListDataEntities, 0, 3);
            _tableLayoutPanelTop.Controls.Add(_textBoxName, 1, 0);
            _tableLayoutPanelTop.Controls.Add(_labelName, 0, 0);
            _tableLayoutPanelTop.Controls.Add(this._comboBoxTimestamping, 5, 1);
            _tableLayoutPanelTop.Controls.Add(this._labelTimestamping, 3, 1);
            _tableLayoutPanelTop.Controls.Add(this._labelControlTimestampingHelpImage, 4, 1);
            _tableLayoutPanelTop.Dock = DockStyle.Fill;
            _tableLayoutPanelTop.Location = new Point(0, 0);
            _tableLayoutPanelTop.Margin = new Padding(4, 5, 4, 5);
            _tableLayoutPanelTop.MinimumSize = new Size(630, 269);
            _tableLayoutPanelTop.Name = "m_tableLayoutPanelTop";
            _tableLayoutPanelTop.Padding = new Padding(15, 15, 22, 15);
            _tableLayoutPanelTop.RowCount = 4;
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle());
            _tableLayoutPanelTop.Size = new Size(1473, 696);
            _tableLayoutPanelTop.TabIndex = 0;
            // 
            // m_durationBoxPublishingInterval
            // 
            _durationBoxPublishingInterval.BindingPropertyName = null;
            _durationBoxPublishingInterval.Dock = DockStyle.Fill;
            _durationBoxPublishingInterval.Location = new Point(161, 57);
            _durationBoxPublishingInterval.Margin = new Padding(3, 5, 4, 2);
            _durationBoxPublishingInterval.Name = "m_durationBoxPublishingInterval";
            _durationBoxPublishingInterval.Size = new Size(557, 26);
            _durationBoxPublishingInterval.TabIndex = 37;
            _durationBoxPublishingInterval.TabStop = false;
            _durationBoxPublishingInterval.UseDefaultLookAndFeel = true;
            // 
            // m_labelPublishingInterval
            // 
            _labelPublishingInterval.AutoSize = true;
            _labelPublishingInterval.Dock = DockStyle.Fill;
            _labelPublishingInterval.ImeMode = ImeMode.NoControl;
            _labelPublishingInterval.Location = new Point(19, 52);
            _labelPublishingInterval.Margin = new Padding(4, 0, 4, 0);
            _labelPublishingInterval.Name = "m_labelPublishingInterval";
            _labelPublishingInterval.Size = new Size(135, 37);
            _labelPublishingInterval.TabIndex = 36;
            _labelPublishingInterval.Text = "Yield duration:";
            _labelPublishingInterval.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_textBoxName
            // 
            _textBoxName.BindingPropertyName = null;
            _textBoxName.Dock = DockStyle.Fill;
            _textBoxName.Location = new Point(160, 18);
            _textBoxName.Margin = new Padding(2, 3, 3, 1);
            _textBoxName.Name = "m_textBoxName";
            _textBoxName.Size = new Size(559, 26);
            _textBoxName.TabIndex = 1;
            // 
            // m_labelName
            // 
            _labelName.AutoSize = true;
            _labelName.Dock = DockStyle.Fill;
            _labelName.ImeMode = ImeMode.NoControl;
            _labelName.Location = new Point(19, 15);
            _labelName.Margin = new Padding(4, 0, 4, 0);
            _labelName.Name = "m_labelName";
            _labelName.Size = new Size(135, 37);
            _labelName.TabIndex = 26;
            _labelName.Text = "Name:";
            _labelName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_panelTop
            // 
            _panelTop.Border.Style = BorderStyle3D.Flat;
            _panelTop.Controls.Add(_tableLayoutPanelTop);
            _panelTop.Dock = DockStyle.Fill;
            _panelTop.Location = new Point(0, 0);
            _panelTop.Margin = new Padding(4, 5, 4, 5);
            _panelTop.Name = "m_panelTop";
            _panelTop.Size = new Size(1473, 696);
            _panelTop.TabIndex = 3;
            _panelTop.Text = "nuiPanel1";
            _panelTop.UseCustomScrollBars = true;
            // 
            // _comboBoxTimestamping
            // 
            this._comboBoxTimestamping.BindingPropertyName = null;
            this._comboBoxTimestamping.Dock = System.Windows.Forms.DockStyle.Fill;
            this._comboBoxTimestamping.Location = new System.Drawing.Point(890, 60);
            this._comboBoxTimestamping.Margin = new System.Windows.Forms.Padding(4, 8, 6, 3);
            this._comboBoxTimestamping.Name = "_comboBoxTimestamping";
            this._comboBoxTimestamping.Properties.AutoComplete = false;
            this._comboBoxTimestamping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._comboBoxTimestamping.SelectedValue = null;
            this._comboBoxTimestamping.Size = new System.Drawing.Size(555, 26);
            this._comboBoxTimestamping.TabIndex = 75;
            // 
            // _labelTimestamping
            // 
            this._labelTimestamping.AutoSize = true;
            this._labelTimestamping.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelTimestamping.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._labelTimestamping.Location = new System.Drawing.Point(752, 52);
            this._labelTimestamping.Margin = new System.Windows.Forms.Padding(0);
            this._labelTimestamping.Name = "_labelTimestamping";
            this._labelTimestamping.Size = new System.Drawing.Size(112, 37);
            this._labelTimestamping.TabIndex = 74;
            this._labelTimestamping.Text = "Timestamping:";
            this._labelTimestamping.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_labelControlTimestampingHelpImage
            // 
            this._labelControlTimestampingHelpImage.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Properties.Resources.img_help;
            this._labelControlTimestampingHelpImage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._labelControlTimestampingHelpImage.Appearance.Options.UseImage = true;
            this._labelControlTimestampingHelpImage.Appearance.Options.UseImageAlign = true;
            this._labelControlTimestampingHelpImage.Dock = DockStyle.Fill;
            this._labelControlTimestampingHelpImage.Location = new System.Drawing.Point(864, 52);
            this._labelControlTimestampingHelpImage.Margin = new System.Windows.Forms.Padding(0);
            this._labelControlTimestampingHelpImage.Name = "_labelControlTimestampingHelpImage";
            this._labelControlTimestampingHelpImage.Size = new System.Drawing.Size(22, 37);
            this._labelControlTimestampingHelpImage.ToolTip = resources.GetString("FrequencyWeightingHelpImage.ToolTip");
            this._labelControlTimestampingHelpImage.TabIndex = 76;
            // 
            // OpcUaProcessingBlockPane
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_panelTop);
            Controls.Add(_splitterMain);
            Controls.Add(_panelBottom);
            Margin = new Padding(6, 8, 6, 8);
            Name = "OpcUaProcessingBlockPane";
            Size = new Size(1473, 889);
            ((ISupportInitialize)(_enabledDisabledBoxState.Properties)).EndInit();
            _tableLayoutPanelBottom.ResumeLayout(false);
            _tableLayoutPanelBottom.PerformLayout();
            ((ISupportInitialize)(_memoBoxDescription.Properties)).EndInit();
            _panelBottom.ResumeLayout(false);
            _panelTop.ResumeLayout(false);
            _tableLayoutPanelTop.ResumeLayout(false);
            _tableLayoutPanelTop.PerformLayout();
            ((ISupportInitialize)(_durationBoxPublishingInterval.Properties)).EndInit();
            ((ISupportInitialize)(_textBoxName.Properties)).EndInit();
            ((ISupportInitialize)(this._comboBoxTimestamping.Properties)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
