/*
 * Builds a WinForms parameter pane for a duration counters processing block, with a name field, an
 * enabled/disabled state box and an update-rate combo box. The constructor lays out the controls,
 * then sets the combo box to show TimeSpan values as localized strings and fills it with
 * DurationCountersProcessingBlock.SupportedUpdateRates. RegisterControls hands each editor to
 * ControlsManager under the name of the block property it edits.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Properties;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Extension;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Documents.ParameterPanes
{
    public class DurationCountersProcessingBlockPane : ParameterBasePane
    {
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelTop;
        private LantariaTextBox m_lantariaTextBoxName;
        private LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
        private LabelControl m_labelControlName;
        private LabelControl m_labelControlState;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private LantariaComboBox m_cbxUpdateRate;
        private LabelControl m_lblUpdateRate;
        private LabelControl m_labelControlHelpImage;

        public DurationCountersProcessingBlockPane() {
            // InitializeComponent must run first, since it creates m_cbxUpdateRate, which the next
            // two lines use.
            InitializeComponent();
            m_cbxUpdateRate.Initialize<TimeSpan>(timeSpan => timeSpan.ToLocalizedString());
            m_cbxUpdateRate.SetItems(DurationCountersProcessingBlock.SupportedUpdateRates);
        }

        protected override void RegisterControls() {
            // nameof keeps each registered name in step with the block property if that property
            // is renamed.
            ControlsManager.RegisterControl(m_lantariaTextBoxName, nameof(DurationCountersProcessingBlock.Name));
            // State and update rate are registered with LantariaRole.Admin, while the name is
            // registered without a role argument.
            ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, nameof(DurationCountersProcessingBlock.IsDisabled), LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxUpdateRate, nameof(DurationCountersProcessingBlock.UpdateRate), LantariaRole.Admin);
        }

        protected override void Dispose(bool disposing) {
            // Releases the components container only on an explicit dispose, not from a finalizer,
            // before the base class does its own cleanup.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top table has six columns: name label, name field, a 20-pixel gap, a label column, a
        /// 24-pixel help icon column and a value field, with the two fields sharing the free width
        /// equally; row 0 holds name and state, row 1 the update rate and its help icon.
        /// </summary>
        private void InitializeComponent() {
            m_tableLayoutPanelTop = new TableLayoutPanel();
            m_lantariaTextBoxName = new LantariaTextBox();
            m_lantariaEnabledDisabledBoxState = new LantariaEnabledDisabledBox();
            m_labelControlName = new LabelControl();
            m_labelControlState = new LabelControl();
            m_lblUpdateRate = new LabelControl();
            m_cbxUpdateRate = new LantariaComboBox();
            m_labelControlHelpImage = new LabelControl();
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_tableLayoutPanelTop.SuspendLayout();
            ((ISupportInitialize)m_lantariaTextBoxName.Properties).BeginInit();
            ((ISupportInitialize)m_lantariaEnabledDisabledBoxState.Properties).BeginInit();
            ((ISupportInitialize)m_cbxUpdateRate.Properties).BeginInit();
            m_tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanelTop
            // 
            m_tableLayoutPanelTop.AutoSize = true;
            m_tableLayoutPanelTop.ColumnCount = 6;
            m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanelTop.Controls.Add(m_lantariaTextBoxName, 1, 0);
            m_tableLayoutPanelTop.Controls.Add(m_lantariaEnabledDisabledBoxState, 5, 0);
            m_tableLayoutPanelTop.Controls.Add(m_labelControlName, 0, 0);
            m_tableLayoutPanelTop.Controls.Add(m_labelControlState, 3, 0);
            m_tableLayoutPanelTop.Controls.Add(m_lblUpdateRate, 3, 1);
            m_tableLayoutPanelTop.Controls.Add(m_cbxUpdateRate, 5, 1);
            m_tableLayoutPanelTop.Controls.Add(m_labelControlHelpImage, 4, 1);
            m_tableLayoutPanelTop.Dock = DockStyle.Fill;
            m_tableLayoutPanelTop.Location = new Point(3, 3);
            m_tableLayoutPanelTop.Name = "m_tableLayoutPanelTop";
            m_tableLayoutPanelTop.RowCount = 2;
            m_tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tableLayoutPanelTop.Size = new Size(448, 48);
            m_tableLayoutPanelTop.TabIndex = 0;
            // 
            // m_lantariaTextBoxName
            // 
            m_lantariaTextBoxName.BindingPropertyName = null;
            m_lantariaTextBoxName.Dock = DockStyle.Fill;
            m_lantariaTextBoxName.EditValue = "";
            m_lantariaTextBoxName.Location = new Point(39, 3);
            m_lantariaTextBoxName.Margin = new Padding(2, 3, 3, 1);
            m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            m_lantariaTextBoxName.Properties.AutoHeight = false;
            m_lantariaTextBoxName.Size = new Size(143, 20);
            m_lantariaTextBoxName.TabIndex = 4;
            // 
            // m_lantariaEnabledDisabledBoxState
            // 
            m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
            m_lantariaEnabledDisabledBoxState.Dock = DockStyle.Fill;
            m_lantariaEnabledDisabledBoxState.Location = new Point(302, 3);
            m_lantariaEnabledDisabledBoxState.Margin = new Padding(2, 3, 3, 1);
            m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
            m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
            m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_lantariaEnabledDisabledBoxState.SelectedValue = null;
            m_lantariaEnabledDisabledBoxState.Size = new Size(143, 20);
            m_lantariaEnabledDisabledBoxState.TabIndex = 5;
            // 
            // m_labelControlName
            // 
            m_labelControlName.Anchor = AnchorStyles.Left;
            m_labelControlName.Location = new Point(3, 5);
            m_labelControlName.Name = "m_labelControlName";
            m_labelControlName.Size = new Size(31, 13);
            m_labelControlName.TabIndex = 6;
            m_labelControlName.Text = "Name:";
            // 
            // m_labelControlState
            // 
            m_labelControlState.Anchor = AnchorStyles.Left;
            m_labelControlState.Location = new Point(208, 5);
            m_labelControlState.Name = "m_labelControlState";
            m_labelControlState.Size = new Size(30, 13);
            m_labelControlState.TabIndex = 7;
            m_labelControlState.Text = "State:";
            // 
            // m_lblUpdateRate
            // 
            m_lblUpdateRate.Anchor = AnchorStyles.Left;
            m_lblUpdateRate.Location = new Point(208, 29);
            m_lblUpdateRate.Name = "m_lblUpdateRate";
            m_lblUpdateRate.Size = new Size(65, 13);
            m_lblUpdateRate.TabIndex = 8;
            m_lblUpdateRate.Text = "Update rate:";
            // 
            // m_cbxUpdateRate
            // 
            m_cbxUpdateRate.BindingPropertyName = null;
            m_cbxUpdateRate.Dock = DockStyle.Fill;
            m_cbxUpdateRate.Location = new Point(302, 27);
            m_cbxUpdateRate.Margin = new Padding(2, 3, 3, 1);
            m_cbxUpdateRate.Name = "m_cbxUpdateRate";
            m_cbxUpdateRate.Properties.AutoComplete = false;
            m_cbxUpdateRate.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            m_cbxUpdateRate.SelectedValue = null;
            m_cbxUpdateRate.Size = new Size(143, 20);
            m_cbxUpdateRate.TabIndex = 3;
            // 
            // m_labelControlHelpImage
            // 
            m_labelControlHelpImage.Appearance.Image = Properties.Resources.help;
            m_labelControlHelpImage.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            m_labelControlHelpImage.Dock = DockStyle.Fill;
            m_labelControlHelpImage.Location = new Point(279, 27);
            m_labelControlHelpImage.Name = "m_labelControlHelpImage";
            m_labelControlHelpImage.Size = new Size(18, 18);
            m_labelControlHelpImage.TabIndex = 9;
            m_labelControlHelpImage.ToolTip = "Interval at which the duration counters are updated.";
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelTop, 0, 0);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(10, 10);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.Size = new Size(454, 435);
            m_tableLayoutPanelMain.TabIndex = 1;
            // 
            // DurationCountersProcessingBlockPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "DurationCountersProcessingBlockPane";
            Padding = new Padding(10);
            Size = new Size(474, 455);
            m_tableLayoutPanelTop.ResumeLayout(false);
            m_tableLayoutPanelTop.PerformLayout();
            ((ISupportInitialize)m_lantariaTextBoxName.Properties).EndInit();
            ((ISupportInitialize)m_lantariaEnabledDisabledBoxState.Properties).EndInit();
            ((ISupportInitialize)m_cbxUpdateRate.Properties).EndInit();
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
