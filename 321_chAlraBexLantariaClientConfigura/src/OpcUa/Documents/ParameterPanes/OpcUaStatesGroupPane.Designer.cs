using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Properties;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Nevron.UI;
using Nevron.UI.WinForm.Controls;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
	partial class OpcUaStatesGroupPane
	{
		private IContainer components;
		private NSplitter _splitterMain;
		private Label _labelDescription;
		private LantariaEnabledDisabledBox _enabledDisabledBoxState;
		private Label _labelState;
		private TableLayoutPanel _tableLayoutPanelBottom;
		private LantariaMemoBox _memoBoxDescription;
		private NUIPanel _panelBottom;
		private Label _labelStatesEntities;
		private TableLayoutPanel _tableLayoutPanelTop;
		private NTreeList _treeListStatesEntities;
		private LantariaTextBox _textBoxName;
		private Label _labelName;
		private NUIPanel _panelTop;
		private LantariaComboBox _comboBoxTimestamping;
		private Label _labelTimestamping;
		private LabelControl _labelControlTimestampingHelpImage;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			NTreeListColumn columnStateValue = new NTreeListColumn();
			_splitterMain = new NSplitter();
			_labelDescription = new Label();
			_enabledDisabledBoxState = new LantariaEnabledDisabledBox();
			_labelState = new Label();
			_tableLayoutPanelBottom = new TableLayoutPanel();
			_memoBoxDescription = new LantariaMemoBox();
			_panelBottom = new NUIPanel();
			_labelStatesEntities = new Label();
			_treeListStatesEntities = new NTreeList();
			_labelName = new Label();
			_panelTop = new NUIPanel();
			_tableLayoutPanelTop = new TableLayoutPanel();
			_comboBoxTimestamping = new LantariaComboBox();
			_labelTimestamping = new Label();
			_labelControlTimestampingHelpImage = new LabelControl();
			_textBoxName = new LantariaTextBox();
			((ISupportInitialize)_enabledDisabledBoxState.Properties).BeginInit();
			_tableLayoutPanelBottom.SuspendLayout();
			((ISupportInitialize)_memoBoxDescription.Properties).BeginInit();
			_panelBottom.SuspendLayout();
			_panelTop.SuspendLayout();
			_tableLayoutPanelTop.SuspendLayout();
			((ISupportInitialize)_comboBoxTimestamping.Properties).BeginInit();
			((ISupportInitialize)_textBoxName.Properties).BeginInit();
			SuspendLayout();
			// 
			// _splitterMain
			// 
			_splitterMain.Dock = DockStyle.Bottom;
			_splitterMain.ImeMode = ImeMode.NoControl;
			_splitterMain.Location = new Point(0, 450);
			_splitterMain.Margin = new Padding(4, 5, 4, 5);
			_splitterMain.MinExtra = 170;
			_splitterMain.MinimumSize = new Size(34, 5);
			_splitterMain.Name = nameof(_splitterMain);
			_splitterMain.Size = new Size(782, 8);
			_splitterMain.TabIndex = 4;
			_splitterMain.TabStop = false;
			// 
			// _labelDescription
			// 
			_labelDescription.AutoSize = true;
			_labelDescription.Dock = DockStyle.Fill;
			_labelDescription.ImeMode = ImeMode.NoControl;
			_labelDescription.Location = new Point(19, 15);
			_labelDescription.Margin = new Padding(4, 0, 4, 0);
			_labelDescription.Name = nameof(_labelDescription);
			_labelDescription.Size = new Size(737, 37);
			_labelDescription.TabIndex = 27;
			_labelDescription.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _enabledDisabledBoxState
			// 
			_enabledDisabledBoxState.BindingPropertyName = null;
			_enabledDisabledBoxState.Dock = DockStyle.Fill;
			_enabledDisabledBoxState.Location = new Point(504, 20);
			_enabledDisabledBoxState.Margin = new Padding(3, 5, 4, 2);
			_enabledDisabledBoxState.Name = nameof(_enabledDisabledBoxState);
			_enabledDisabledBoxState.SelectedValue = null;
			_enabledDisabledBoxState.Size = new Size(252, 26);
			_enabledDisabledBoxState.TabIndex = 34;
			// 
			// _labelState
			// 
			_labelState.AutoSize = true;
			_labelState.Dock = DockStyle.Fill;
			_labelState.ImeMode = ImeMode.NoControl;
			_labelState.Location = new Point(371, 15);
			_labelState.Margin = new Padding(4, 0, 4, 0);
			_labelState.Name = nameof(_labelState);
			_labelState.Size = new Size(104, 37);
			_labelState.TabIndex = 33;
			_labelState.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _tableLayoutPanelBottom
			// 
			_tableLayoutPanelBottom.ColumnCount = 1;
			_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
			_tableLayoutPanelBottom.Controls.Add(_labelDescription, 0, 0);
			_tableLayoutPanelBottom.Controls.Add(_memoBoxDescription, 0, 1);
			_tableLayoutPanelBottom.Dock = DockStyle.Fill;
			_tableLayoutPanelBottom.Location = new Point(0, 0);
			_tableLayoutPanelBottom.Margin = new Padding(4, 5, 4, 5);
			_tableLayoutPanelBottom.Name = nameof(_tableLayoutPanelBottom);
			_tableLayoutPanelBottom.Padding = new Padding(15, 15, 22, 15);
			_tableLayoutPanelBottom.RowCount = 2;
			_tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
			_tableLayoutPanelBottom.RowStyles.Add(new RowStyle());
			_tableLayoutPanelBottom.Size = new Size(782, 185);
			_tableLayoutPanelBottom.TabIndex = 0;
			// 
			// _memoBoxDescription
			// 
			_memoBoxDescription.BindingPropertyName = null;
			_memoBoxDescription.Dock = DockStyle.Fill;
			_memoBoxDescription.Location = new Point(18, 57);
			_memoBoxDescription.Margin = new Padding(3, 5, 4, 2);
			_memoBoxDescription.Name = nameof(_memoBoxDescription);
			_memoBoxDescription.Size = new Size(738, 111);
			_memoBoxDescription.TabIndex = 30;
			// 
			// _panelBottom
			// 
			_panelBottom.Border.Style = BorderStyle3D.Flat;
			_panelBottom.Controls.Add(_tableLayoutPanelBottom);
			_panelBottom.Dock = DockStyle.Bottom;
			_panelBottom.Location = new Point(0, 458);
			_panelBottom.Margin = new Padding(4, 5, 4, 5);
			_panelBottom.Name = nameof(_panelBottom);
			_panelBottom.Size = new Size(782, 185);
			_panelBottom.TabIndex = 5;
			_panelBottom.UseCustomScrollBars = true;
			// 
			// _labelStatesEntities
			// 
			_labelStatesEntities.AutoSize = true;
			_tableLayoutPanelTop.SetColumnSpan(_labelStatesEntities, 6);
			_labelStatesEntities.Dock = DockStyle.Fill;
			_labelStatesEntities.ImeMode = ImeMode.NoControl;
			_labelStatesEntities.Location = new Point(19, 89);
			_labelStatesEntities.Margin = new Padding(4, 0, 4, 0);
			_labelStatesEntities.Name = nameof(_labelStatesEntities);
			_labelStatesEntities.Size = new Size(478, 37);
			_labelStatesEntities.TabIndex = 30;
			_labelStatesEntities.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _treeListStatesEntities
			// 
			columnStateValue.Header.Name = "";
			columnStateValue.Name = "StateValue";
			_treeListStatesEntities.Columns.AddRange(new NTreeListColumn[] { columnStateValue });
			_tableLayoutPanelTop.SetColumnSpan(_treeListStatesEntities, 6);
			_treeListStatesEntities.Dock = DockStyle.Fill;
			_treeListStatesEntities.Location = new Point(19, 131);
			_treeListStatesEntities.Margin = new Padding(4, 5, 4, 5);
			_treeListStatesEntities.Name = nameof(_treeListStatesEntities);
			_treeListStatesEntities.Padding = new Padding(3);
			_treeListStatesEntities.Size = new Size(478, 299);
			_treeListStatesEntities.TabIndex = 20;
			// 
			// _labelName
			// 
			_labelName.AutoSize = true;
			_labelName.Dock = DockStyle.Fill;
			_labelName.ImeMode = ImeMode.NoControl;
			_labelName.Location = new Point(19, 15);
			_labelName.Margin = new Padding(4, 0, 4, 0);
			_labelName.Name = nameof(_labelName);
			_labelName.Size = new Size(55, 37);
			_labelName.TabIndex = 26;
			_labelName.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _panelTop
			// 
			_panelTop.Border.Style = BorderStyle3D.Flat;
			_panelTop.Controls.Add(_tableLayoutPanelTop);
			_panelTop.Dock = DockStyle.Fill;
			_panelTop.Location = new Point(0, 0);
			_panelTop.Margin = new Padding(4, 5, 4, 5);
			_panelTop.Name = nameof(_panelTop);
			_panelTop.Size = new Size(782, 450);
			_panelTop.TabIndex = 3;
			_panelTop.UseCustomScrollBars = true;
			// 
			// _tableLayoutPanelTop
			// 
			_tableLayoutPanelTop.ColumnCount = 6;
			_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
			_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
			_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
			_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
			_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			_tableLayoutPanelTop.Controls.Add(_enabledDisabledBoxState, 5, 0);
			_tableLayoutPanelTop.Controls.Add(_labelState, 3, 0);
			_tableLayoutPanelTop.Controls.Add(_comboBoxTimestamping, 5, 1);
			_tableLayoutPanelTop.Controls.Add(_labelTimestamping, 3, 1);
			_tableLayoutPanelTop.Controls.Add(_labelControlTimestampingHelpImage, 4, 1);
			_tableLayoutPanelTop.Controls.Add(_labelStatesEntities, 0, 2);
			_tableLayoutPanelTop.Controls.Add(_treeListStatesEntities, 0, 3);
			_tableLayoutPanelTop.Controls.Add(_textBoxName, 1, 0);
			_tableLayoutPanelTop.Controls.Add(_labelName, 0, 0);
			_tableLayoutPanelTop.Dock = DockStyle.Fill;
			_tableLayoutPanelTop.Location = new Point(0, 0);
			_tableLayoutPanelTop.Margin = new Padding(4, 5, 4, 5);
			_tableLayoutPanelTop.MinimumSize = new Size(630, 269);
			_tableLayoutPanelTop.Name = nameof(_tableLayoutPanelTop);
			_tableLayoutPanelTop.Padding = new Padding(15, 15, 22, 15);
			_tableLayoutPanelTop.RowCount = 4;
			_tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
			_tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
			_tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
			_tableLayoutPanelTop.RowStyles.Add(new RowStyle());
			_tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			_tableLayoutPanelTop.Size = new Size(782, 450);
			_tableLayoutPanelTop.TabIndex = 0;
			// 
			// _comboBoxTimestamping
			// 
			_comboBoxTimestamping.BindingPropertyName = null;
			_comboBoxTimestamping.Dock = DockStyle.Fill;
			_comboBoxTimestamping.Location = new Point(505, 60);
			_comboBoxTimestamping.Margin = new Padding(4, 8, 6, 3);
			_comboBoxTimestamping.Name = nameof(_comboBoxTimestamping);
			_comboBoxTimestamping.Properties.AutoComplete = false;
			_comboBoxTimestamping.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			_comboBoxTimestamping.SelectedValue = null;
			_comboBoxTimestamping.Size = new Size(249, 26);
			_comboBoxTimestamping.TabIndex = 75;
			// 
			// _labelTimestamping
			// 
			_labelTimestamping.AutoSize = true;
			_labelTimestamping.Dock = DockStyle.Fill;
			_labelTimestamping.ImeMode = ImeMode.NoControl;
			_labelTimestamping.Location = new Point(367, 52);
			_labelTimestamping.Margin = new Padding(0);
			_labelTimestamping.Name = nameof(_labelTimestamping);
			_labelTimestamping.Size = new Size(112, 37);
			_labelTimestamping.TabIndex = 74;
			_labelTimestamping.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _labelControlTimestampingHelpImage
			// 
			_labelControlTimestampingHelpImage.Appearance.Image = Properties.Resources.img_help;
			_labelControlTimestampingHelpImage.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
			_labelControlTimestampingHelpImage.Appearance.Options.UseImage = true;
			_labelControlTimestampingHelpImage.Appearance.Options.UseImageAlign = true;
			_labelControlTimestampingHelpImage.Dock = DockStyle.Fill;
			_labelControlTimestampingHelpImage.Location = new Point(479, 52);
			_labelControlTimestampingHelpImage.Margin = new Padding(0);
			_labelControlTimestampingHelpImage.Name = nameof(_labelControlTimestampingHelpImage);
			_labelControlTimestampingHelpImage.Size = new Size(22, 37);
			_labelControlTimestampingHelpImage.TabIndex = 76;
			// 
			// _textBoxName
			// 
			_textBoxName.BindingPropertyName = null;
			_textBoxName.Dock = DockStyle.Fill;
			_textBoxName.Location = new Point(80, 18);
			_textBoxName.Margin = new Padding(2, 3, 3, 1);
			_textBoxName.Name = nameof(_textBoxName);
			_textBoxName.Size = new Size(254, 26);
			_textBoxName.TabIndex = 1;
			// 
			// OpcUaStatesGroupPane
			// 
			AutoScaleDimensions = new SizeF(9F, 20F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_panelTop);
			Controls.Add(_splitterMain);
			Controls.Add(_panelBottom);
			Margin = new Padding(6, 8, 6, 8);
			Name = nameof(OpcUaStatesGroupPane);
			Size = new Size(782, 643);
			((ISupportInitialize)_enabledDisabledBoxState.Properties).EndInit();
			_tableLayoutPanelBottom.ResumeLayout(false);
			_tableLayoutPanelBottom.PerformLayout();
			((ISupportInitialize)_memoBoxDescription.Properties).EndInit();
			_panelBottom.ResumeLayout(false);
			_panelTop.ResumeLayout(false);
			_tableLayoutPanelTop.ResumeLayout(false);
			_tableLayoutPanelTop.PerformLayout();
			((ISupportInitialize)_comboBoxTimestamping.Properties).EndInit();
			((ISupportInitialize)_textBoxName.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
