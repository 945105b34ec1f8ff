/*
 * Edits one XmcOneSecondSpectralDataAggregationProcessingBlock in a WinForms pane. Name, state,
 * output id and description are registered with the inherited controls manager, each limited to
 * the listed roles. The output id box also gets three Binder bindings on the block. BindParameters
 * and UnbindParameters must stay in step, with each Bind matched by an Unbind on the same property
 * and target. The update rate box is never registered or bound: it shows a resource string and
 * stays disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using DevExpress.XtraEditors;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;


namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    public class OneSecondSpectralDataAggregationProcessingPane : ParameterBasePane
    {
        #region Constructors

        public OneSecondSpectralDataAggregationProcessingPane()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the field is null until the
            // designer code creates the box.
            m_updateRateLantariaTextBox.Text = Properties.Resources.OneSecondSpectralDataAggregationProcessingPane_UpdateRate;
        }

        #endregion

        #region Bases

        protected override void RegisterControls()
        {
            // The property names below are plain strings checked against this type, so the
            // compiler will not catch a renamed block property.
            Type analysisBlockType = typeof(XmcOneSecondSpectralDataAggregationProcessingBlock);
            base.ControlsManager.RegisterControl(m_outputNameLantariaTextBox, "Name", analysisBlockType,
                BindingType.ReadWrite, LantariaRole.Installer);

            // State is the only control that also admits LantariaRole.SystemOperator; all other fields are limited
            // to L2.
            base.ControlsManager.RegisterControl(m_outputStateLantariaEnabledDisabledBox, "State", analysisBlockType,
                BindingType.ReadWrite, LantariaRole.Installer, LantariaRole.SystemOperator);

            // The same box is registered read-only here and is also bound to three Output
            // properties in BindParameters.
            base.ControlsManager.RegisterControl(m_outputIdLantariaEnablableTextBox, "ChannelsAndBuses", analysisBlockType, BindingType.ReadOnly,
                LantariaRole.Installer);

            base.ControlsManager.RegisterControl(m_descriptionRichTextBox, "Description", analysisBlockType, BindingType.ReadWrite, LantariaRole.Installer);
        }


        protected override void BindParameters()
        {
            base.BindParameters();

            // Unbinding fetches the block again, so it only matches these bindings if the pane
            // still holds the same instance.
            XmcOneSecondSpectralDataAggregationProcessingBlock parameter = this.GetObject<XmcOneSecondSpectralDataAggregationProcessingBlock>();
            Binder.Bind(parameter, "OutputConfigured", m_outputIdLantariaEnablableTextBox.EnabledBindableObj);
            // Only this binding passes the extra true argument, and the matching Unbind call does
            // not repeat it.
            Binder.Bind(parameter, "OutputNotConfigured", m_outputIdLantariaEnablableTextBox.DisabledTextBindableObj, true);
            Binder.Bind(parameter, "Output", m_outputIdLantariaEnablableTextBox.EnabledTextBindableObj);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            XmcOneSecondSpectralDataAggregationProcessingBlock parameter = this.GetObject<XmcOneSecondSpectralDataAggregationProcessingBlock>();
            Binder.Unbind(parameter, "OutputConfigured", m_outputIdLantariaEnablableTextBox.EnabledBindableObj);
            Binder.Unbind(parameter, "OutputNotConfigured", m_outputIdLantariaEnablableTextBox.DisabledTextBindableObj);
            Binder.Unbind(parameter, "Output", m_outputIdLantariaEnablableTextBox.EnabledTextBindableObj);
        }

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch only runs if other code
            // creates the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// The main panel is added before the splitter and the description panel. WinForms docks in
        /// reverse z-order, so the fill panel takes the space the two bottom-docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            m_bottomTableLayoutPanel = new TableLayoutPanel();
            m_descriptionLabel = new Label();
            m_descriptionRichTextBox = new LantariaRichTextBox();
            m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            m_mainTableLayoutPanel = new TableLayoutPanel();
            m_mainTabControl = new Nevron.UI.WinForm.Controls.NTabControl();
            m_principleModeTabPage = new Nevron.UI.WinForm.Controls.NTabPage();
            m_grpSpectrum = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_principalModeTableLayoutPanel = new TableLayoutPanel();
            m_leftTableLayoutPanel = new TableLayoutPanel();
            m_updateRateLantariaTextBox = new LantariaTextBox();
            m_outputNameLantariaTextBox = new LantariaTextBox();
            m_outputNameLabel = new Label();
            m_updateRateLabel = new Label();
            m_labelControlHelp = new LabelControl();
            m_rightTableLayoutPanel = new TableLayoutPanel();
            m_outputIdLantariaEnablableTextBox = new LantariaEnablableTextBox();
            m_outputIdLabel = new Label();
            m_outputStateLantariaEnabledDisabledBox = new LantariaEnabledDisabledBox();
            m_outputStateLabel = new Label();
            m_bottomTableLayoutPanel.SuspendLayout();
            m_mainTableLayoutPanel.SuspendLayout();
            m_mainTabControl.SuspendLayout();
            m_principleModeTabPage.SuspendLayout();
            m_grpSpectrum.SuspendLayout();
            m_principalModeTableLayoutPanel.SuspendLayout();
            m_leftTableLayoutPanel.SuspendLayout();
            m_rightTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // m_bottomTableLayoutPanel
            // 
            m_bottomTableLayoutPanel.ColumnCount = 1;
            m_bottomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_bottomTableLayoutPanel.Controls.Add(m_descriptionLabel, 0, 0);
            m_bottomTableLayoutPanel.Controls.Add(m_descriptionRichTextBox, 0, 1);
            m_bottomTableLayoutPanel.Dock = DockStyle.Bottom;
            m_bottomTableLayoutPanel.Location = new Point(0, 477);
            m_bottomTableLayoutPanel.Name = "m_bottomTableLayoutPanel";
            m_bottomTableLayoutPanel.Padding = new Padding(10, 0, 10, 10);
            m_bottomTableLayoutPanel.RowCount = 2;
            m_bottomTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_bottomTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_bottomTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_bottomTableLayoutPanel.Size = new Size(648, 130);
            m_bottomTableLayoutPanel.TabIndex = 11;
            // 
            // m_descriptionLabel
            // 
            m_descriptionLabel.Dock = DockStyle.Left;
            m_descriptionLabel.ImeMode = ImeMode.NoControl;
            m_descriptionLabel.Location = new Point(10, 0);
            m_descriptionLabel.Margin = new Padding(0);
            m_descriptionLabel.Name = "m_descriptionLabel";
            m_descriptionLabel.Size = new Size(72, 20);
            m_descriptionLabel.TabIndex = 3;
            m_descriptionLabel.Text = "Description:";
            m_descriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_descriptionRichTextBox
            // 
            m_descriptionRichTextBox.Dock = DockStyle.Fill;
            m_descriptionRichTextBox.HiglightColor = RtfColor.White;
            m_descriptionRichTextBox.IsCut = false;
            m_descriptionRichTextBox.Location = new Point(13, 23);
            m_descriptionRichTextBox.Name = "m_descriptionRichTextBox";
            m_descriptionRichTextBox.SelectionNumbered = false;
            m_descriptionRichTextBox.Size = new Size(622, 94);
            m_descriptionRichTextBox.TabIndex = 2;
            m_descriptionRichTextBox.TextColor = RtfColor.Black;
            m_descriptionRichTextBox.Value = "";
            // 
            // m_splitter
            // 
            m_splitter.Dock = DockStyle.Bottom;
            m_splitter.ImeMode = ImeMode.NoControl;
            m_splitter.Location = new Point(0, 467);
            m_splitter.MinimumSize = new Size(34, 5);
            m_splitter.Name = "m_splitter";
            m_splitter.Size = new Size(648, 10);
            m_splitter.TabIndex = 12;
            m_splitter.TabStop = false;
            // 
            // m_mainTableLayoutPanel
            // 
            m_mainTableLayoutPanel.ColumnCount = 1;
            m_mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_mainTableLayoutPanel.Controls.Add(m_mainTabControl, 0, 0);
            m_mainTableLayoutPanel.Dock = DockStyle.Fill;
            m_mainTableLayoutPanel.Location = new Point(0, 0);
            m_mainTableLayoutPanel.Name = "m_mainTableLayoutPanel";
            m_mainTableLayoutPanel.RowCount = 1;
            m_mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_mainTableLayoutPanel.Size = new Size(648, 467);
            m_mainTableLayoutPanel.TabIndex = 13;
            // 
            // m_mainTabControl
            // 
            m_mainTabControl.Controls.Add(m_principleModeTabPage);
            m_mainTabControl.Dock = DockStyle.Fill;
            m_mainTabControl.Location = new Point(3, 3);
            m_mainTabControl.Name = "m_mainTabControl";
            m_mainTabControl.Padding = new Padding(4, 29, 4, 4);
            m_mainTabControl.Selectable = true;
            m_mainTabControl.SelectedIndex = 0;
            m_mainTabControl.Size = new Size(642, 461);
            m_mainTabControl.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.Scroll;
            m_mainTabControl.TabIndex = 2;
            // 
            // m_principleModeTabPage
            // 
            m_principleModeTabPage.Controls.Add(m_grpSpectrum);
            m_principleModeTabPage.Location = new Point(4, 29);
            m_principleModeTabPage.Name = "m_principleModeTabPage";
            m_principleModeTabPage.Size = new Size(634, 428);
            m_principleModeTabPage.TabIndex = 1;
            m_principleModeTabPage.Text = "OSDA Filter";
            // 
            // m_grpSpectrum
            // 
            m_grpSpectrum.AutoSize = true;
            m_grpSpectrum.Controls.Add(m_principalModeTableLayoutPanel);
            m_grpSpectrum.Dock = DockStyle.Fill;
            m_grpSpectrum.Location = new Point(0, 0);
            m_grpSpectrum.Name = "m_grpSpectrum";
            m_grpSpectrum.Size = new Size(634, 428);
            m_grpSpectrum.TabIndex = 4;
            m_grpSpectrum.TabStop = false;
            m_grpSpectrum.Text = "Settings";
            // 
            // m_principalModeTableLayoutPanel
            // 
            m_principalModeTableLayoutPanel.AutoSize = true;
            m_principalModeTableLayoutPanel.ColumnCount = 3;
            m_principalModeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_principalModeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_principalModeTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_principalModeTableLayoutPanel.Controls.Add(m_leftTableLayoutPanel, 0, 0);
            m_principalModeTableLayoutPanel.Controls.Add(m_rightTableLayoutPanel, 2, 0);
            m_principalModeTableLayoutPanel.Dock = DockStyle.Fill;
            m_principalModeTableLayoutPanel.Location = new Point(3, 16);
            m_principalModeTableLayoutPanel.Name = "m_principalModeTableLayoutPanel";
            m_principalModeTableLayoutPanel.RowCount = 1;
            m_principalModeTableLayoutPanel.RowStyles.Add(new RowStyle());
            m_principalModeTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 409F));
            m_principalModeTableLayoutPanel.Size = new Size(628, 409);
            m_principalModeTableLayoutPanel.TabIndex = 1;
            // 
            // m_leftTableLayoutPanel
            // 
            m_leftTableLayoutPanel.AutoSize = true;
            m_leftTableLayoutPanel.ColumnCount = 3;
            m_leftTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_leftTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_leftTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_leftTableLayoutPanel.Controls.Add(m_updateRateLantariaTextBox, 1, 1);
            m_leftTableLayoutPanel.Controls.Add(m_outputNameLantariaTextBox, 1, 0);
            m_leftTableLayoutPanel.Controls.Add(m_outputNameLabel, 0, 0);
            m_leftTableLayoutPanel.Controls.Add(m_updateRateLabel, 0, 1);
            m_leftTableLayoutPanel.Controls.Add(m_labelControlHelp, 2, 1);
            m_leftTableLayoutPanel.Dock = DockStyle.Fill;
            m_leftTableLayoutPanel.Location = new Point(0, 0);
            m_leftTableLayoutPanel.Margin = new Padding(0);
            m_leftTableLayoutPanel.Name = "m_leftTableLayoutPanel";
            m_leftTableLayoutPanel.RowCount = 3;
            m_leftTableLayoutPanel.RowStyles.Add(new RowStyle());
            m_leftTableLayoutPanel.RowStyles.Add(new RowStyle());
            m_leftTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_leftTableLayoutPanel.Size = new Size(304, 409);
            m_leftTableLayoutPanel.TabIndex = 25;
            // 
            // m_updateRateLantariaTextBox
            // 
            m_updateRateLantariaTextBox.Dock = DockStyle.Fill;
            m_updateRateLantariaTextBox.Enabled = false;
            m_updateRateLantariaTextBox.FieldReadOnly = false;
            m_updateRateLantariaTextBox.InformationMessage = "";
            m_updateRateLantariaTextBox.IsForwardNavigation = false;
            m_updateRateLantariaTextBox.Location = new Point(137, 28);
            m_updateRateLantariaTextBox.Margin = new Padding(2, 3, 3, 1);
            m_updateRateLantariaTextBox.Name = "m_updateRateLantariaTextBox";
            m_updateRateLantariaTextBox.NavigationName = null;
            m_updateRateLantariaTextBox.ReadOnly = false;
            m_updateRateLantariaTextBox.ShowNavigation = true;
            m_updateRateLantariaTextBox.Size = new Size(139, 21);
            m_updateRateLantariaTextBox.TabIndex = 7;
            m_updateRateLantariaTextBox.UseSystemPasswordChar = false;
            // 
            // m_outputNameLantariaTextBox
            // 
            m_leftTableLayoutPanel.SetColumnSpan(m_outputNameLantariaTextBox, 2);
            m_outputNameLantariaTextBox.Dock = DockStyle.Fill;
            m_outputNameLantariaTextBox.Enabled = true;
            m_outputNameLantariaTextBox.FieldReadOnly = false;
            m_outputNameLantariaTextBox.InformationMessage = "";
            m_outputNameLantariaTextBox.IsForwardNavigation = false;
            m_outputNameLantariaTextBox.Location = new Point(137, 3);
            m_outputNameLantariaTextBox.Margin = new Padding(2, 3, 3, 1);
            m_outputNameLantariaTextBox.Name = "m_outputNameLantariaTextBox";
            m_outputNameLantariaTextBox.NavigationName = null;
            m_outputNameLantariaTextBox.ReadOnly = false;
            m_outputNameLantariaTextBox.ShowNavigation = true;
            m_outputNameLantariaTextBox.Size = new Size(164, 21);
            m_outputNameLantariaTextBox.TabIndex = 2;
            m_outputNameLantariaTextBox.UseSystemPasswordChar = false;
            // 
            // m_outputNameLabel
            // 
            m_outputNameLabel.AutoSize = true;
            m_outputNameLabel.Dock = DockStyle.Fill;
            m_outputNameLabel.Location = new Point(3, 0);
            m_outputNameLabel.Name = "m_outputNameLabel";
            m_outputNameLabel.Size = new Size(129, 25);
            m_outputNameLabel.TabIndex = 0;
            m_outputNameLabel.Text = "Name:";
            m_outputNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_updateRateLabel
            // 
            m_updateRateLabel.AutoSize = true;
            m_updateRateLabel.Dock = DockStyle.Fill;
            m_updateRateLabel.Location = new Point(3, 25);
            m_updateRateLabel.Name = "m_updateRateLabel";
            m_updateRateLabel.Size = new Size(129, 25);
            m_updateRateLabel.TabIndex = 6;
            m_updateRateLabel.Text = "Update rate:";
            m_updateRateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_labelControlHelp
            // 
            m_labelControlHelp.Appearance.Image = Properties.Resources.img_help;
            m_labelControlHelp.Dock = DockStyle.Fill;
            m_labelControlHelp.Location = new Point(282, 28);
            m_labelControlHelp.MinimumSize = new Size(19, 19);
            m_labelControlHelp.Name = "m_labelControlHelp";
            m_labelControlHelp.Size = new Size(19, 19);
            m_labelControlHelp.TabIndex = 40;
            m_labelControlHelp.ToolTip = "[Samples/sec]";
            // 
            // m_rightTableLayoutPanel
            // 
            m_rightTableLayoutPanel.AutoSize = true;
            m_rightTableLayoutPanel.ColumnCount = 2;
            m_rightTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_rightTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_rightTableLayoutPanel.Controls.Add(m_outputIdLantariaEnablableTextBox, 1, 1);
            m_rightTableLayoutPanel.Controls.Add(m_outputIdLabel, 0, 1);
            m_rightTableLayoutPanel.Controls.Add(m_outputStateLantariaEnabledDisabledBox, 1, 0);
            m_rightTableLayoutPanel.Controls.Add(m_outputStateLabel, 0, 0);
            m_rightTableLayoutPanel.Dock = DockStyle.Fill;
            m_rightTableLayoutPanel.Location = new Point(324, 0);
            m_rightTableLayoutPanel.Margin = new Padding(0);
            m_rightTableLayoutPanel.Name = "m_rightTableLayoutPanel";
            m_rightTableLayoutPanel.RowCount = 3;
            m_rightTableLayoutPanel.RowStyles.Add(new RowStyle());
            m_rightTableLayoutPanel.RowStyles.Add(new RowStyle());
            m_rightTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_rightTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_rightTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_rightTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_rightTableLayoutPanel.Size = new Size(304, 409);
            m_rightTableLayoutPanel.TabIndex = 24;
            // 
            // m_outputIdLantariaEnablableTextBox
            // 
            m_outputIdLantariaEnablableTextBox.Dock = DockStyle.Fill;
            m_outputIdLantariaEnablableTextBox.EnabledToolTip = "[%...%] represents a parameter or a metadata value according to the selected device";
            m_outputIdLantariaEnablableTextBox.ImeMode = ImeMode.NoControl;
            m_outputIdLantariaEnablableTextBox.Location = new Point(79, 28);
            m_outputIdLantariaEnablableTextBox.Name = "m_outputIdLantariaEnablableTextBox";
            m_outputIdLantariaEnablableTextBox.Size = new Size(222, 21);
            m_outputIdLantariaEnablableTextBox.TabIndex = 31;
            // 
            // m_outputIdLabel
            // 
            m_outputIdLabel.AutoSize = true;
            m_outputIdLabel.Dock = DockStyle.Fill;
            m_outputIdLabel.Location = new Point(3, 25);
            m_outputIdLabel.Name = "m_outputIdLabel";
            m_outputIdLabel.Size = new Size(70, 27);
            m_outputIdLabel.TabIndex = 28;
            m_outputIdLabel.Text = "Id:";
            m_outputIdLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_outputStateLantariaEnabledDisabledBox
            // 
            m_outputStateLantariaEnabledDisabledBox.Dock = DockStyle.Fill;
            m_outputStateLantariaEnabledDisabledBox.Location = new Point(78, 3);
            m_outputStateLantariaEnabledDisabledBox.Margin = new Padding(2, 3, 3, 1);
            m_outputStateLantariaEnabledDisabledBox.Name = "m_outputStateLantariaEnabledDisabledBox";
            m_outputStateLantariaEnabledDisabledBox.Size = new Size(223, 21);
            m_outputStateLantariaEnabledDisabledBox.TabIndex = 22;
            m_outputStateLantariaEnabledDisabledBox.Value = false;
            // 
            // m_outputStateLabel
            // 
            m_outputStateLabel.AutoSize = true;
            m_outputStateLabel.Dock = DockStyle.Fill;
            m_outputStateLabel.Location = new Point(3, 0);
            m_outputStateLabel.Name = "m_outputStateLabel";
            m_outputStateLabel.Size = new Size(70, 25);
            m_outputStateLabel.TabIndex = 2;
            m_outputStateLabel.Text = "State:";
            m_outputStateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OneSecondSpectralDataAggregationProcessingPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_mainTableLayoutPanel);
            Controls.Add(m_splitter);
            Controls.Add(m_bottomTableLayoutPanel);
            Name = "OneSecondSpectralDataAggregationProcessingPane";
            Size = new Size(648, 607);
            m_bottomTableLayoutPanel.ResumeLayout(false);
            m_mainTableLayoutPanel.ResumeLayout(false);
            m_mainTabControl.ResumeLayout(false);
            m_principleModeTabPage.ResumeLayout(false);
            m_principleModeTabPage.PerformLayout();
            m_grpSpectrum.ResumeLayout(false);
            m_grpSpectrum.PerformLayout();
            m_principalModeTableLayoutPanel.ResumeLayout(false);
            m_principalModeTableLayoutPanel.PerformLayout();
            m_leftTableLayoutPanel.ResumeLayout(false);
            m_leftTableLayoutPanel.PerformLayout();
            m_rightTableLayoutPanel.ResumeLayout(false);
            m_rightTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel m_bottomTableLayoutPanel;
        private Label m_descriptionLabel;
        private LantariaRichTextBox m_descriptionRichTextBox;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private TableLayoutPanel m_mainTableLayoutPanel;
        private Nevron.UI.WinForm.Controls.NTabControl m_mainTabControl;
        private Nevron.UI.WinForm.Controls.NTabPage m_principleModeTabPage;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpSpectrum;
        private TableLayoutPanel m_principalModeTableLayoutPanel;
        private TableLayoutPanel m_leftTableLayoutPanel;
        /// <summary>
        /// This box shows only resource text and is not registered with the controls manager.
        /// </summary>
        private LantariaTextBox m_updateRateLantariaTextBox;
        private LantariaTextBox m_outputNameLantariaTextBox;
        private Label m_outputNameLabel;
        private Label m_updateRateLabel;
        private TableLayoutPanel m_rightTableLayoutPanel;
        private LantariaEnablableTextBox m_outputIdLantariaEnablableTextBox;
        private Label m_outputIdLabel;
        private LantariaEnabledDisabledBox m_outputStateLantariaEnabledDisabledBox;
        private Label m_outputStateLabel;
        /// <summary>
        /// The help icon's tooltip gives the unit for the update rate value beside it.
        /// </summary>
        private LabelControl m_labelControlHelp;
    }
}
